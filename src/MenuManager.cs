/*
 * Public handlers that act on the scene's Gun, which each call locates anew through
 * FindObjectOfType. gunShoot fires the gun, then sends Shoot_Player to every active GameObject
 * tagged Enemy; sliderValue passes zoom_slider's value, truncated to an int, to the gun's slider
 * method.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {

public Slider zoom_slider;

	// Use this for initialization
	void Start () 
		{
		
		}
		
		// Update is called once per frame
		void Update () 
		{
		
		}

		public void gunShoot()
		{
				Gun aGun = (Gun) FindObjectOfType(typeof(Gun));
				aGun.Shoot();

				foreach (GameObject allEnemy in  FindObjectsOfType(typeof(GameObject)) as GameObject[])
				{
						if(allEnemy.tag == "Enemy")
								allEnemy.SendMessage("Shoot_Player");
				}

		}

		 public void sliderValue()
		{

				Gun camera_zoom = (Gun) FindObjectOfType(typeof(Gun)); 
				// The int cast drops the fraction, so a slider value of 2.7 arrives as 2.
				camera_zoom.slider((int)zoom_slider.value);                                                                                                                                                                                                                                         //Zoom in the Camera for Scope Mode

				
		}


				
}

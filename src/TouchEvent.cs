/*
 * Turns a tap on a 3D scene object into an objective choice. On the frame a touch begins, a ray is
 * cast from the main camera and a click sound may play. The hit object's name is then matched
 * against the set for the stage stored under the Levelup preference. The match decides which
 * number from 1 to 5 is saved under Obj and which animation name is sent to the animation
 * controller. Input is ignored while an object named play_dialog exists.
 */
using UnityEngine;

public class TouchEvent : MonoBehaviour {

	/// <summary>
	/// Receives the makeAnimationTransition message with the chosen animation name; through
	/// SendMessage, any component on this object with a method of that name is called, and Unity
	/// logs an error if none has one.
	/// </summary>
	public GameObject obj_animation_controller;
	/// <summary>
	/// Played on every raycast hit when the sound preference is 1, before and regardless of whether
	/// the hit object matches an objective name.
	/// </summary>
	public AudioSource btn_sounds;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// GameObject.Find only returns active objects, so touches are skipped exactly while an
		// active object named play_dialog is in the scene, leaving the input to that dialog.
		if (GameObject.Find ("play_dialog")) {
			return;
		}
		// Only touch index 0 is read, and only in the frame its phase is Began, so a held or
		// moving finger fires once per tap; other simultaneous touches are ignored.
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began){
			Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			RaycastHit hit;
			// Physics.Raycast hits only 3D colliders, so each selectable object, or its Cube
			// companion, needs one; a tap on empty space does nothing.
			if (Physics.Raycast (ray, out hit)) {
				// Playing Sound.
				if (PlayerPrefs.GetInt ("sound") == 1) {
					btn_sounds.Play();
				}

				// Levelup value N selects the names prefixed L(N+1), except value 0, whose plain
				// names are obj1 to obj5 while its Cube names use the L1 prefix; a value above 4
				// matches no branch. For example, Levelup 2 and a hit on L3obj4Cube store Obj 4
				// and send L3obj4_anim.
				if (PlayerPrefs.GetInt ("Levelup") == 0) {
					Debug.Log (hit.transform.gameObject.name);
					// Each object can be picked by its own name or by its Cube-suffixed name; the
					// digit in the name is the number stored under Obj.
					if(hit.transform.gameObject.name == "obj1" || hit.transform.gameObject.name == "L1obj1Cube") {
						Debug.Log (hit.transform.gameObject.name);
						PlayerPrefs.SetInt("Obj",1);
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L1obj1_anim");
					} else if(hit.transform.gameObject.name == "obj2" || hit.transform.gameObject.name == "L1obj2Cube") {
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L1obj2_anim");
						PlayerPrefs.SetInt("Obj",2);

					} else if(hit.transform.gameObject.name == "obj3" || hit.transform.gameObject.name == "L1obj3Cube") {
						PlayerPrefs.SetInt("Obj",3);
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L1obj3_anim");
					} else if(hit.transform.gameObject.name == "obj4" || hit.transform.gameObject.name == "L1obj4Cube") {
						PlayerPrefs.SetInt("Obj",4);
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L1obj4_anim");
					} else if(hit.transform.gameObject.name == "obj5" || hit.transform.gameObject.name == "L1obj5Cube") {
						PlayerPrefs.SetInt("Obj",5);
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L1obj5_anim");
					}					
				} else if (PlayerPrefs.GetInt ("Levelup") == 1) {
					Debug.Log (hit.transform.gameObject.name);
					if(hit.transform.gameObject.name == "L2obj1" || hit.transform.gameObject.name == "L2obj1Cube") {
						PlayerPrefs.SetInt("Obj",1);
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L2obj1_anim");
					} else if(hit.transform.gameObject.name == "L2obj2" || hit.transform.gameObject.name == "L2obj2Cube") {
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L2obj2_anim");
						PlayerPrefs.SetInt("Obj",2);
						
					} else if(hit.transform.gameObject.name == "L2obj3" || hit.transform.gameObject.name == "L2obj3Cube") {
						PlayerPrefs.SetInt("Obj",3);
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L2obj3_anim");
					} else if(hit.transform.gameObject.name == "L2obj4" || hit.transform.gameObject.name == "L2obj4Cube") {
						PlayerPrefs.SetInt("Obj",4);
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L2obj4_anim");
					} else if(hit.transform.gameObject.name == "L2obj5" || hit.transform.gameObject.name == "L2obj5Cube") {
						PlayerPrefs.SetInt("Obj",5);
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L2obj5_anim");
					}
				} else if (PlayerPrefs.GetInt ("Levelup") == 2) {
					// Unlike the first two stages, the later branches log nothing about the hit.
					if(hit.transform.gameObject.name == "L3obj1" || hit.transform.gameObject.name == "L3obj1Cube") {
						PlayerPrefs.SetInt("Obj",1);
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L3obj1_anim");
					} else if(hit.transform.gameObject.name == "L3obj2" || hit.transform.gameObject.name == "L3obj2Cube") {
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L3obj2_anim");
						PlayerPrefs.SetInt("Obj",2);
						
					} else if(hit.transform.gameObject.name == "L3obj3" || hit.transform.gameObject.name == "L3obj3Cube") {
						PlayerPrefs.SetInt("Obj",3);
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L3obj3_anim");
					} else if(hit.transform.gameObject.name == "L3obj4" || hit.transform.gameObject.name == "L3obj4Cube") {
						PlayerPrefs.SetInt("Obj",4);
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L3obj4_anim");
					} else if(hit.transform.gameObject.name == "L3obj5" || hit.transform.gameObject.name == "L3obj5Cube") {
						PlayerPrefs.SetInt("Obj",5);
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L3obj5_anim");
					}
				} else if (PlayerPrefs.GetInt ("Levelup") == 3) {
					if(hit.transform.gameObject.name == "L4obj1" || hit.transform.gameObject.name == "L4obj1Cube") {
						PlayerPrefs.SetInt("Obj",1);
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L4obj1_anim");
					} else if(hit.transform.gameObject.name == "L4obj2" || hit.transform.gameObject.name == "L4obj2Cube") {
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L4obj2_anim");
						PlayerPrefs.SetInt("Obj",2);
						
					} else if(hit.transform.gameObject.name == "L4obj3" || hit.transform.gameObject.name == "L4obj3Cube") {
						PlayerPrefs.SetInt("Obj",3);
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L4obj3_anim");
					} else if(hit.transform.gameObject.name == "L4obj4" || hit.transform.gameObject.name == "L4obj4Cube") {
						PlayerPrefs.SetInt("Obj",4);
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L4obj4_anim");
					} else if(hit.transform.gameObject.name == "L4obj5" || hit.transform.gameObject.name == "L4obj5Cube") {
						PlayerPrefs.SetInt("Obj",5);
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L4obj5_anim");
					}
				} else if (PlayerPrefs.GetInt ("Levelup") == 4) {
					// A hit whose name fits no entry in the current stage's list, including names
					// from another stage, leaves Obj and the animation unchanged, though the sound
					// has already played.
					if(hit.transform.gameObject.name == "L5obj1" || hit.transform.gameObject.name == "L5obj1Cube") {
						PlayerPrefs.SetInt("Obj",1);
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L5obj1_anim");
					} else if(hit.transform.gameObject.name == "L5obj2" || hit.transform.gameObject.name == "L5obj2Cube") {
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L5obj2_anim");
						PlayerPrefs.SetInt("Obj",2);
						} else if(hit.transform.gameObject.name == "L5obj3" || hit.transform.gameObject.name == "L5obj3Cube") {
						PlayerPrefs.SetInt("Obj",3);
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L5obj3_anim");
					} else if(hit.transform.gameObject.name == "L5obj4" || hit.transform.gameObject.name == "L5obj4Cube") {
						PlayerPrefs.SetInt("Obj",4);
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L5obj4_anim");
					} else if(hit.transform.gameObject.name == "L5obj5" || hit.transform.gameObject.name == "L5obj5Cube") {
						PlayerPrefs.SetInt("Obj",5);
						obj_animation_controller.SendMessage ("makeAnimationTransition", "L5obj5_anim");
					}
				}
			}
		}
	}
}

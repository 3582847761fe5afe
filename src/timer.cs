/*
 * Sets a countdown length in seconds once at start from saved preferences, chosen by the
 * mode_select string and a stored stage number. Every frame after that, it subtracts the frame
 * time and shows the remaining time as minutes, seconds and hundredths in a UI text.
 */
using UnityEngine;
using UnityEngine.UI;

public class timer : MonoBehaviour {
	public Text timerLabel;
	/// <summary>
	/// Seconds remaining; if no mode, animal or stage value matches, it keeps its default of 0.
	/// </summary>
	private float time;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetString ("mode_select") == "level") {
			if (PlayerPrefs.GetString ("animal") == "lion") {
				// Level mode reads a per-animal stage key, such as Levelup followed by lion, so
				// each animal keeps its own progress. Stages 0 to 6 give 30 to 120 seconds in
				// steps of 15, and stages 7 to 9 give 100, 125 and 115 for lion, wolf and fox.
				switch (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("animal"))) {
				case 0:
					time = 30;
					break;
				case 1:
					time = 45;
					break;
				case 2:
					time = 60;
					break;
				case 3:
					time = 75;
					break;
				case 4:
					time = 90;
					break;
				case 5:
					time = 105;
					break;
				case 6:
					time = 120;
					break;
				case 7:
					time = 100;
					break;
				case 8:
					time = 125;
					break;
				case 9:
					time = 115;
					break;
				default:
					break;
				}
			} else if (PlayerPrefs.GetString ("animal") == "wolf") {
				switch (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("animal"))) {
				case 0:
					time = 30;
					break;
				case 1:
					time = 45;
					break;
				case 2:
					time = 60;
					break;
				case 3:
					time = 75;
					break;
				case 4:
					time = 90;
					break;
				case 5:
					time = 105;
					break;
				case 6:
					time = 120;
					break;
				case 7:
					time = 100;
					break;
				case 8:
					time = 125;
					break;
				case 9:
					time = 115;
					break;
				default:
					break;
				}
			} else if (PlayerPrefs.GetString ("animal") == "fox") {
				switch (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("animal"))) {
				case 0:
					time = 30;
					break;
				case 1:
					time = 45;
					break;
				case 2:
					time = 60;
					break;
				case 3:
					time = 75;
					break;
				case 4:
					time = 90;
					break;
				case 5:
					time = 105;
					break;
				case 6:
					time = 120;
					break;
				case 7:
					time = 100;
					break;
				case 8:
					time = 125;
					break;
				case 9:
					time = 115;
					break;
				default:
					break;
				}
			} else if (PlayerPrefs.GetString ("animal") == "eagle") {
				switch (PlayerPrefs.GetInt ("Levelup" + PlayerPrefs.GetString ("animal"))) {
				case 0:
					time = 30;
					break;
				case 1:
					time = 45;
					break;
				case 2:
					time = 60;
					break;
				case 3:
					time = 75;
					break;
				case 4:
					time = 90;
					break;
				case 5:
					time = 105;
					break;
				case 6:
					time = 120;
					break;
				// Only the eagle table differs, with 120, 135 and 150 seconds for stages 7 to 9.
				case 7:
					time = 120;
					break;
				case 8:
					time = 135;
					break;
				case 9:
					time = 150;
					break;
				default:
					break;
				}
			}
		} else if (PlayerPrefs.GetString ("mode_select") == "objective") {
			// Objective mode reads the shared Levelup key instead, for stages 0 to 4.
			if (PlayerPrefs.GetInt ("Levelup") == 0) {
				time = 60;	
			} else if (PlayerPrefs.GetInt ("Levelup") == 1) {
				time = 80;	
			} else if (PlayerPrefs.GetInt ("Levelup") == 2) {
				time = 90;	
			} else if(PlayerPrefs.GetInt ("Levelup") == 3)
			{
				time = 150;
			}else if(PlayerPrefs.GetInt ("Levelup") == 4)
			{
				time = 200;
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		time -= Time.deltaTime;
		
		float minutes = Mathf.Floor (time / 60);
		float seconds = Mathf.Floor (time % 60);
		// For 75.5 seconds left: minutes is 1, seconds 15, and fraction 7550 % 100 = 50, shown as
		// 01 : 15 : 050.
		float fraction = (time * 100) % 100;
		
		//update the label value
		timerLabel.text = string.Format ("{0:00} : {1:00} : {2:000}", minutes, seconds, fraction);
		
	}
}

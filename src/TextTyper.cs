using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Types the objective for the current level into the Text on this object, one character every
/// letterPause seconds.
/// </summary>
public class TextTyper : MonoBehaviour
{
    string message;
    private Text textComp;
    public float letterPause = 0.1f;
    private string  objective_text = string.Empty; 
	// Use this for initialization
	void Start ()
    {
	
	}
	IEnumerator TypeText () {
		//Text required for letter by letter displaying of text.
		textComp = GetComponent<Text>();
		//Getting the text to be assigned in letter by letter order.
		message = objective_text;	
		// The text is cleared first so that each run starts empty instead of appending to earlier
		// text.
		textComp.text = string.Empty;	// The text is empty at the begniing.
	//  Picking text and assigning it to textUI character by character.
		foreach (char letter in message.ToCharArray())
		{
			textComp.text += letter;
			Debug.Log("number of times");
			// For example, a 60-character objective at 0.1 takes about 6 seconds to finish.
			yield return new WaitForSeconds (letterPause);
		}
	}


	void OnEnable()
	{
		// This runs every time the object is enabled, so reopening the panel types the objective
		// again from the start.
		SetObjectiveText ();
	}




	// Assigment of Objective related text to be typed.
	public void SetObjectiveText()
	{
		// Only scene index 1 has objectives. In any other scene, or with a "level" value outside 1
		// to 8, no typing starts and the Text keeps whatever it showed before.
		if (Application.loadedLevel ==1) {
			if(PlayerPrefs.GetInt("level")==1)
			{
				objective_text="Shoot 2 enimies on the train in given time to complete the objective.";
				StartCoroutine(TypeText());
			}
			else if(PlayerPrefs.GetInt("level")==2)
			{
				objective_text="Shoot 3 enimies on the train in given time to complete the objective.";
				StartCoroutine(TypeText());
			}
			else if(PlayerPrefs.GetInt("level")==3)
			{
				objective_text="Shoot 2 enimies on the moving train. Good Luck Jimmi!.";
				StartCoroutine(TypeText());
			}
			else if(PlayerPrefs.GetInt("level")==4)
			{
				objective_text="Complete the objective by shooting 3 enimies on the bullet train.";
				StartCoroutine(TypeText());
			}
			else if(PlayerPrefs.GetInt("level")==5)
			{
				objective_text="Shoot 3 enemy soldiers in given time.";
				StartCoroutine(TypeText());
			}
			else if(PlayerPrefs.GetInt("level")==6)
			{
				objective_text="Shoot the enemy soldiers in time being a sharp shooter.";
				StartCoroutine(TypeText());
			}
			else if(PlayerPrefs.GetInt("level")==7)
			{
				objective_text="Kill 6 Enenmies in 100 seconds to Complete the objective.";
				StartCoroutine(TypeText());
			}
			else if(PlayerPrefs.GetInt("level")==8)
			{
				objective_text="Kill 7 Enenmies in 90 seconds to Complete the objective.";
				StartCoroutine(TypeText());
			}


		}
	}






}

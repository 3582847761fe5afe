using UnityEngine;

namespace MadLevelManager
{
/// <summary>
/// Test helper that labels its object "Lose" and goes back to the level select screen when clicked.
/// </summary>
public class LoseScript : MonoBehaviour {

	void OnMouseDown ()
	{
		Debug.Log ("Level lost", this);
		MadLevel.LoadLevelByName ("Level Select");
	}
	
	void OnGUI ()
	{
		// The label is placed 100 pixels under the object's screen position; GUI y counts from the top.
		Vector3 cur = Camera.main.WorldToScreenPoint(transform.position);
		GUI.Label(new Rect(cur.x - 50, Screen.height - cur.y + 100, 100, 50), "Lose");
	}
}
}

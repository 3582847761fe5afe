using UnityEngine;

/// <summary>
/// The level buttons of the level select menu (LevelSlection) call SelectLevel with their level
/// number. Level 1 is always open; level N opens once LevelUnlock has set "_Level_Comp_N" to 1.
/// </summary>
public class LevelSelect : MonoBehaviour {

	public void SelectLevel (int level)
	{
		// A locked level changes nothing.
		if (level == 1 || PlayerPrefs.GetInt ("_Level_Comp_" + level) == 1)
		{
			PlayerPrefs.SetInt ("level", level);
			Application.LoadLevel ("LoadingScene");
		}
	}
}

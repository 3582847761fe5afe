/*
 * Each frame copies the scene's loading-screen progress into this object's sprite fill value,
 * which makes the sprite work as a loading bar.
 */
using UnityEngine;

public class MadLevelLoadingBar : MonoBehaviour {

	private MadLevelManager.MadLevelLoadingScreen loadingScreen;
	private MadLevelManager.MadSprite bar;

	void  Start (){
		loadingScreen  = FindObjectOfType(typeof(MadLevelManager.MadLevelLoadingScreen)) as MadLevelManager.MadLevelLoadingScreen;
		bar = GetComponent<MadLevelManager.MadSprite>();
	}
	
	void  Update (){
		bar.fillValue = loadingScreen.progress;
	}

}

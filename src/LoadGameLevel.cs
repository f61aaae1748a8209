/*
 * Scene-change button handlers: each one zeroes the stored "GC_score" preference before loading a
 * scene by name. Three of them load the same gameplay scene, BackToMain first resets GUI_Manager's
 * arcade and time mode, and Exit quits the application.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class LoadGameLevel : MonoBehaviour {

	public void BackToMain(){
		GUI_Manager.instance.resetArcadeTimeMode();
		PlayerPrefs.SetInt ("GC_score",0);
		Application.LoadLevel ("MainScreen");
	}
	
	public void loadLevel() {
		PlayerPrefs.SetInt ("GC_score",0);
		Application.LoadLevel ("Kick Flick");

	}
	public void loadLevelPractice() {
		PlayerPrefs.SetInt ("GC_score",0);
		Application.LoadLevel ("Kick Flick");
		
	}
	
	
	public void loadLevel01() {
		PlayerPrefs.SetInt ("GC_score",0);
		Application.LoadLevel ("Kick Flick");
	}
	
	public void loadLevelsScreen() {
		PlayerPrefs.SetInt ("GC_score",0);
		Application.LoadLevel ("Levels");
	}
	public void Exit(){
		Debug.Log ("Quit");
		Application.Quit();

	}
}

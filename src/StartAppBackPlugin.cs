/*
 * Loads a StartApp ad on start and quits the application when Escape is released and the wrapper's
 * onBackPressed returns false.
 */
using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour
{
	void Start () {
		
		StartApp.StartAppWrapper.loadAd();
		
	}
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape) && !StartApp.StartAppWrapper.onBackPressed(gameObject.name)){
			exit();
		}
	}
	
	private void exit () {
		Application.Quit();
	}
}

using UnityEngine;

public class playerLookatball : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Turns toward the ball only once at start. Later ball movement is not followed.
		gameObject.transform.LookAt (GameObject.FindGameObjectWithTag ("ball").transform);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

using UnityEngine;

public class cameraLookat : MonoBehaviour {

	// Update is called once per frame
	void Update  () {
		// Searches for the "goalPost" tag every frame. If no object has that tag, .transform
		// throws.
		gameObject.transform.LookAt (GameObject.FindGameObjectWithTag ("goalPost").transform);
	}
}

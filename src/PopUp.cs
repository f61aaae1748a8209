/*
 * Animates a popup every time it is enabled. It restarts at startPos, eases toward endPos and
 * grows its scale for the configured durations, and deactivates itself once both have passed.
 * OnDisable restores the scale captured in Start, so each showing starts from the original size.
 */
using UnityEngine;

public class PopUp : MonoBehaviour {
	public Transform startPos;
	public Transform endPos;
	public float posDuration;
	Vector3 orignalScale;
	public float scaleResize;
	public float scaleDuration;
	float startTime;


	void Start () {
		orignalScale = new Vector3 ();
		orignalScale = gameObject.transform.localScale;
		gameObject.transform.position = startPos.position;
		startTime = Time.time;
	}
	void OnDisable()
	{
		gameObject.transform.localScale = orignalScale;
	}
	void OnEnable()
	{
		gameObject.transform.position = startPos.position;
		startTime = Time.time;
	}
	
	void LateUpdate () {
		// Lerp with t = deltaTime covers a fraction of the remaining distance each frame, about
		// 1.7% at 60 fps, so the popup slows as it nears endPos.
		if (Time.time - startTime < posDuration) {
			gameObject.transform.position = Vector3.Lerp (gameObject.transform.position, endPos.position, Time.deltaTime);
		}
		if (Time.time - startTime < scaleDuration) {
			// Each frame multiplies the scale by 1 + (scaleResize - 1) * deltaTime. For example,
			// scaleResize = 2 at 60 fps gives about 1.017 per frame, which compounds over the
			// duration.
			gameObject.transform.localScale = Vector3.Lerp (gameObject.transform.localScale, gameObject.transform.localScale * scaleResize, Time.deltaTime);
		}
		if (Time.time - startTime > posDuration && Time.time - startTime > scaleDuration) {
			gameObject.SetActive (false);
		}
	}
}

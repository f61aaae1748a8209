/*
 * Slides the goalkeeper sideways in response to arrow and keypad keys, and plays dive animations
 * through OpponentMovement. Each key press starts a short slide, tracked by diveL, diveR and
 * timet. Dive animations have a cooldown: once one plays, dive stays false until 3 seconds of game
 * time have passed.
 */
using UnityEngine;

public class Dives : MonoBehaviour {

	public Rigidbody player;
	public Rigidbody ball;
	public int diveSpeed;
	public int diveDistance;
	private bool PositionEnable;
	private bool walkOnce;
	private Vector3 StartPos, EndPos;
	public bool diveL, diveR, diveEnable, playerReset, diveOnce, dive;
	public Vector3 moveDirection;
	int speed;
	public float timet, timeT2, timeT3, diveTime;
	public int playerMovementFactor;
	private Vector3 startPos;

	public static Dives instance {
		get;
		private set;
	}

	void Awake ()
	{
		instance = this;
	}

	// Use this for initialization
	void Start () {
		startPos = transform.position;
		diveL = diveR = false;
		timeT3 = 3f;
		diveSpeed = 50;
		diveTime = 0;
		diveDistance = 40;
		playerReset = false;
		timeT2 = 0;
		walkOnce = false;
		speed = 200;
		dive = false;
		playerMovementFactor = 1;
	}

	void Update () {
		Debug.Log ("Dive = " + dive);
		// Cooldown for dive animations: after one plays, dive stays false until diveTime adds up
		// to 3 seconds.
		if (!dive) {
			diveTime += Time.deltaTime;
			if (diveTime >= 3) {
				dive = true;
				diveTime = 0;
			}
		}
		if (Input.GetKeyUp (KeyCode.LeftArrow)) {
			DiveLeftAboveAnim ();
			diveL = true;
			timet = 0;
		}
		if (Input.GetKeyUp (KeyCode.RightArrow)) {
			DiveRightAboveAnim ();
			diveR = true;
			timet = 0;
		}
		if (Input.GetKeyUp (KeyCode.Keypad1)) {
			DiveLeftBelowAnim ();
			diveL = true;
			timet = 0;
		}
		if (Input.GetKeyUp (KeyCode.Keypad2)) {
			DiveRightBelowAnim ();
			diveR = true;
			timet = 0;
		}
		// Keypad 4 and 6 slide the keeper without playing a dive animation.
		if (Input.GetKeyUp (KeyCode.Keypad4)) {
			diveL = true;
			timet = 0;
		}
		if (Input.GetKeyUp (KeyCode.Keypad6)) {
			diveR = true;
			timet = 0;
		}
		// Each key press zeroes timet, so the slide lasts 0.5 seconds after the last press; at
		// diveSpeed 50 that is about 25 units of travel.
		timet += Time.deltaTime;
		if (timet >= 0.5f) {
			diveL = diveR = false;
		}
		if (diveL) {
			leftMovement();
		}
		if (diveR) {
			rightMovement();
		}
	}

	public void getBallPosition(bool value) {
		PositionEnable = value;
	}

	public void resetPlayerPositions(){
		player.transform.position = startPos;
	}

	public void leftMovement() {
		// Translate works in local space by default, and scaling by deltaTime keeps the speed
		// independent of frame rate.
		transform.Translate (Vector3.left * Time.deltaTime * diveSpeed);
	}

	public void rightMovement() {
		transform.Translate (Vector3.right * Time.deltaTime * diveSpeed);
	}

	/// <summary>
	/// The dive animation plays only when the cooldown has elapsed, and playing it starts the
	/// cooldown again.
	/// </summary>
	public void DiveLeftAboveAnim() {
		if (dive) {
			OpponentMovement.instance.leftAbove ();
			dive = false;
		}
	}

	public void DiveRightAboveAnim() {
		if (dive) {
			OpponentMovement.instance.rightAbove ();
			dive = false;
		}
	}
	public void DiveLeftBelowAnim() {
		if (dive) {
			OpponentMovement.instance.leftBelow ();
			dive = false;
		}
	}
	public void DiveRightBelowAnim() {
		if (dive) {
			OpponentMovement.instance.rightBelow ();
			dive = false;
		}
	}
}

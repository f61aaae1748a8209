/*
 * Tracks what happens to one shot from the ball's contacts and settles the outcome a few seconds
 * later. The collision and trigger handlers choose one outcome flag (saved, post, close or bonus)
 * for the shot, and a GoalDetector entry marks a goal, costs a life and, in time mode, adds
 * seconds. shootApplied starts a timer, and Update settles the shot after 3 seconds. It then shows
 * a PopMessages message, counts saves into GoalCount, stores bests in PlayerPrefs and grants
 * streak lives. reset prepares the flags for the next shot, and GUI_Manager reads and writes
 * GoalCount and lifeCount through the static instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BallCollisionWithCourt : MonoBehaviour {
	public bool flag;
	public Rigidbody rb;
	private int GC_score;
	public int GoalCount;
	public int life;
	public int lifeCount;
	private bool GoalCheck;
	private bool Trigger;
	private bool Keeper;
	/// <summary>
	/// Seconds of scaled game time since shootApp was set; the shot is settled when this reaches 3,
	/// and it is then zeroed.
	/// </summary>
	private float timeCheck;
	public bool popupsMiss;
	public bool popupPoll;
	public bool PopupExcellent;
	public bool popupClose;
	public bool popupSaved;
	public bool Goal;
	public bool popupBoolCheck;
	/// <summary>
	/// Latch that lets only the first contact of a shot (keeper, post, close trigger or bonus
	/// trigger) choose the outcome flags; reset opens it again.
	/// </summary>
	public bool popupCheckOnce;
	public bool bonusOnce3;
	public bool bonusOnce5;
	public bool bonusTime;
	public bool shootApp;
	public bool checkOnce;
	public Text Score;
	public Text GoalIndicator;
	public bool DipDisable;
	private int goals = 0;
	private int HighScoreArcade;
	private int HighScoreTime;
	private int Streak;
	/// <summary>
	/// Consecutive saves; a goal sets it back to 0, and the values 3 and 5 earn a bonus life.
	/// </summary>
	public int continuousSave;

	public static BallCollisionWithCourt instance {
		get;
		private set;
	}

	void Awake ()
	{
		instance = this;
	}

	void Start () {
		DipDisable = true;
		GoalCheck = true;
		Trigger = false;
		life = 3;
		bonusTime = false;
		checkOnce = false;
		Goal = false;
		popupsMiss = true;
		popupCheckOnce = true;
		bonusOnce3 = bonusOnce5 = true;
		Streak = 0;
		continuousSave = 0;
	}

	void OnCollisionEnter(Collision col){
		if (col.gameObject.name == "BackNet" || col.gameObject.name == "BackNetSupport" 
			|| col.gameObject.name == "TopNet" || col.gameObject.name == "LeftNet"
			|| col.gameObject.name == "RightNet" || col.gameObject.name == "TopNetSupport") {
			// SendMessage looks up SwipeDisable by name on the object called FreeKickManager, so
			// renaming either of them breaks this at run time.
			GameObject.Find ("FreeKickManager").SendMessage ("SwipeDisable");
			DipDisable = false;
			GetMouseAxis.instance.clearArray ();
		}
		else if (col.gameObject.tag == "OpponentPlayer") {
			// Only the first contact sets the flags: a ball that touches the keeper and then a
			// post still counts as saved.
			if (popupCheckOnce) {
				popupSaved = true;
				popupsMiss = popupPoll = PopupExcellent = popupClose = false;
				popupCheckOnce = false;
			}
			Debug.Log ("Collision with keeper");
			GetMouseAxis.instance.clearArray ();
		}

		if (col.gameObject.name == "LeftPoll" || col.gameObject.name == "RightPoll" || col.gameObject.name == "TopPoll") {
			if (popupCheckOnce) {
				popupPoll = true;
				popupsMiss = popupSaved = PopupExcellent = popupClose = false;
				popupCheckOnce = false;
			}
		}
	}

	void OnTriggerEnter(Collider coli){
		if (coli.gameObject.name == "BonusCollider1" || coli.gameObject.name == "BonusCollider2" || coli.gameObject.name == "BonusCollider3") {
			if (popupCheckOnce) {
				PopupExcellent = true;
				popupsMiss = popupSaved = popupPoll = popupClose = false;
				popupCheckOnce = false;
			}
			Debug.Log ("Bonus ::::::::::::::::::::::::::::::::::::::::");
			// Set even when the latch is already closed, so a goal later in the same shot earns
			// the larger time bonus.
			bonusTime = true;
		}

		if (coli.gameObject.tag == "CloseCollider") {
			if (popupCheckOnce) {
				popupClose = true;
				popupsMiss = popupPoll = PopupExcellent = popupSaved = false;
				popupCheckOnce = false;
			}
			Debug.Log ("Collision with keeper");
			GetMouseAxis.instance.clearArray ();
		}

		if (coli.gameObject.name == "GoalDetector") {
			GetMouseAxis.instance.clearArray ();
			popupBoolCheck = true;
			popupSaved = false;
			DipDisable = false;
			// GoalCheck stops a second detector entry in the same shot from taking another life;
			// Update sets it again when the shot settles.
			if (GoalCheck) {
				if (lifeCount > 0){
					lifeCount--; 
				}
				Trigger = true;
				checkOnce = true;
				popupsMiss = false;
				Goal = true;
				soundManager.instance.goalPlay ();
			}

			// Time mode adds 5 seconds for a goal that passed a bonus collider and 3 otherwise;
			// checkOnce lets only one of these two blocks run per goal.
			if (GUI_Manager.instance.timeModeEnable () && bonusTime && checkOnce) {
				GetMouseAxis.instance.timeCount += 5;
				soundManager.instance.goalPlay ();
				checkOnce = false;
			}

			if (GUI_Manager.instance.timeModeEnable () && !bonusTime && checkOnce) {
				GetMouseAxis.instance.timeCount += 3;
				soundManager.instance.goalPlay ();
				checkOnce = false;
			}
			GoalCheck = false;
			Debug.Log ("Goal Count at Collision " + GoalCount);
			bonusTime = false;
		}
	}

	void ScoreMinus() { 
		if (!Trigger && lifeCount > 0) { 
			Trigger = false;
		}
	}
	public bool DisableDip() {
		return DipDisable;
	}
	public void shootApplied(bool value){
		shootApp = value;
		Trigger = false;
	}
	public int Goals() {
		return GoalCount;
	}
	void updateScore(){}

	/// <summary>
	/// GameOver is called on every frame while lives stay at 0 or below in arcade or time mode.
	/// </summary>
	void Update () {
		if (GUI_Manager.instance.arcadeEnable () && lifeCount <= 0) {
			GUI_Manager.instance.GameOver ();
		}

		if (GUI_Manager.instance.timeModeEnable () && lifeCount <= 0) {
			GUI_Manager.instance.GameOver ();
		}

		if (Input.GetButtonUp ("Jump")) {
			Debug.Log ("shoot at update after Space" + shootApp);
		}

		if (shootApp) {
			timeCheck += Time.deltaTime;
			// The shot is settled once here: the timer and shootApp are cleared, so this block
			// does not run again until shootApplied sets shootApp.
			if (timeCheck >= 3) {
				ScoreMinus ();
				timeCheck = 0;
				shootApp = false;
				GoalCheck = true;
				Trigger = false;

				// In time mode the ball speeds up by 50 at each settle where lifeCount is even, up
				// to 550: from 500 one more step gives 550, after which the check fails.
				if (lifeCount % 2 == 0 && GUI_Manager.instance.timeMode && GetMouseAxis.instance.ballSpeed <= 500) {
					GetMouseAxis.instance.ballSpeed += 50;
				}

				// In this else-if chain, a settle that grants a streak bonus skips the message and
				// scoring branches below. The bonus raises lives to at most 5 in arcade and at
				// most 3 in time mode.
				if (continuousSave == 3 && bonusOnce3) {
					Debug.Log ("Consective 3 " + continuousSave);
					if (GUI_Manager.instance.arcade && lifeCount < 5) {
						lifeCount++; 
					} else if (GUI_Manager.instance.timeMode && lifeCount < 3) {
						lifeCount++;
					}
					bonusOnce3 = false;
				} else if (continuousSave == 5 && bonusOnce5) {
					if (GUI_Manager.instance.arcade && lifeCount < 5) {
						lifeCount++; 
					} else if (GUI_Manager.instance.timeMode && lifeCount < 3) {
						lifeCount++;
					}
					bonusOnce5 = false;
				} else if (PopupExcellent && !popupBoolCheck && popupSaved) {
					PopMessages.instance.skillGoalShot ();
				} else if (popupSaved && !popupBoolCheck) {
					PopMessages.instance.savedByKeeper ();
					continuousSave++;
					Debug.Log ("continuousSave" + continuousSave);
					GoalCount++;
					if (GoalCount > PlayerPrefs.GetInt ("HighScoreArcade") && GUI_Manager.instance.arcade) {
						PlayerPrefs.SetInt ("HighScoreArcade", GoalCount);
					}
					if (GoalCount > PlayerPrefs.GetInt("HighScoreTime") && GUI_Manager.instance.timeMode) {
						PlayerPrefs.SetInt ("HighScoreTime", GoalCount);
					}
					if (continuousSave > PlayerPrefs.GetInt ("Streak")) {
						PlayerPrefs.SetInt ("Streak", continuousSave);
					}
					bonusOnce3 = bonusOnce5 = true;
				} else if (popupBoolCheck) { 
					PopMessages.instance.goalStraight ();
					continuousSave = 0;
				} else if (popupsMiss && !popupBoolCheck) {
					PopMessages.instance.missShotByPlayer();
					bonusOnce3 = bonusOnce5 = true;
				} else if (popupPoll && !popupBoolCheck && !popupSaved) { 
					PopMessages.instance.missShotByPlayer();
				}
			}
		}
	}

	/// <summary>
	/// Prepares the next shot: all outcome flags are cleared, a miss becomes the default until a
	/// contact changes it, the latch reopens and shootApplied(true) starts the 3-second settle
	/// timer.
	/// </summary>
	public void reset() {
		popupsMiss = popupPoll = PopupExcellent = popupClose = popupSaved = Goal = popupBoolCheck = false;
		shootApplied (true);
		popupsMiss = true;
		PopupExcellent = false;
		popupClose = false;
		popupPoll = false;
		popupSaved = false;
		popupCheckOnce = true;
		Goal = false;
		popupBoolCheck = false;
	}

	public void resetText () {
	}
}

/*
 * Runs the penalty-kick ball: it pins the ball with huge mass and drag, then fires an automatic
 * shot toward the object held by Dives after a whistle countdown. ResetPositions places the ball
 * and camera for the current game mode and stores the ball's spawn point and its normalized
 * direction to that object in posBL and dirPLBL. ShootinitialForce turns dirPLBL into a randomized
 * impulse and works out the swipe curl and dip forces. FixedUpdate then applies auto-curl, swipe
 * curl and dip each physics step. Since ResetPositions sets autoShoot again, the reset, shot and
 * reset cycle repeats on its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetMouseAxis : MonoBehaviour {

	public float thrust;
	public Rigidbody rb;
	public float ballRandomX;
	public Vector3 goalPoint;
	public Vector3 ballPont;
	public Rigidbody camera;
	public Rigidbody player;

	public Vector3 Force_XYZ = Vector3.zero;
	public Vector3 SwipeSpeed;
	/// <summary>
	/// Swipe samples: the curl calculation reads only entries below counter, and clearArray zeroes
	/// only those, so counter must stay at or below 200.
	/// </summary>
	public Vector3[] SwipeAxis = new Vector3 [200];
	public Vector3 minXYZForce;
	public Vector3 maxXYZForce;
	private Vector3 ballCamera;
	private Vector3 posBL;
	private Vector3 dirPLBL;
	private Vector3 targetDir;
	public float SwipeTime = 0.1f;
	public Vector2 minMaxCurlPower;
	public Vector2 minMaxdipPower;

	private bool axisEnable = false;
	private bool ShootEnable = false;

	public float StartTime;
	public float EndTime;
	public int counter=0;
	public string count;
	public Text countText;
	public Text axisText;
	public bool hitOnce;
	private int playerLife;
	public bool autoShoot;
	private int tCount = 0;
	public int ballSpeed;
	private int playerLifeCount;
	public bool getAxis;
	public Text Lifes; 
	public Text	Score; 
	public Text GoalIndicator;
	public Text timeText;
	public bool swipeEnable;
	public float CurlPower;
	public float curlAuto;
	public bool CountSumOfX=false;
	private float dipForce;
	public bool shootApplied;
	private float dipTime;
	public bool DipED =false;
	float timeC;
	public float timeCount;
	public float timeT;
	public float timeT1;
	public float curlTime;
	public bool autoCurlEnable;

	/// <summary>
	/// Assigned in Awake so other components can reach this controller; if several exist, the last
	/// one to wake is kept.
	/// </summary>
	public static GetMouseAxis instance{ get; private set; }
	void Awake(){
		GetMouseAxis.instance = this;
	}
	// Use this for initialization
	void Start (){
		hitOnce = true;
		getAxis = false;
		timeT1 = 0;
		Force_XYZ = Vector3.zero;

		// A mass, drag and angular drag of 50000 hold the ball in place until ShootinitialForce
		// drops them to kick values; ResetPositions restores them.
		rb.drag = 50000;
		rb.mass = 50000;
		ballSpeed=200;
		rb.angularDrag = 50000;
		dipForce =0f;
		curlTime=0;
		CurlPower = 0.0f;
		timeT1 = 0.0f;
		shootApplied = false;
		autoCurlEnable =false;
		GUI_Manager.instance.resetArcadeTimeMode();
		ResetPositions ();

		axisEnable = true;
	}
	
	void Update(){
		// Ticks only while the integer part is positive, so a value of 0.7 stops counting down.
		if (GUI_Manager.instance.timeModeEnable() && (int)timeCount > 0) {
			timeCount -= Time.deltaTime; 
		}
		// Whistle countdown: from 2 s, whistlePlay is called every frame until the 3 s mark stops
		// it and fires the shot, so a shot comes about 3 s after each reset.
		if (autoShoot) {
			timeT1 += Time.deltaTime;
			if (timeT1 >= 2) {
				if (!Dives.instance.dive) {
				}
				soundManager.instance.whistlePlay();

			}
			if (timeT1 >= 3) {
				soundManager.instance.whistleStop ();
				ShootinitialForce ();
				timeT1 = 0;
				shootApplied = true;
				autoShoot = false;
			}
		}
		if (shootApplied) {

			timeT += Time.deltaTime;
			// Four seconds after the shot, the ball is reset. ResetPositions also clears
			// shootApplied and timeT, which ends this timer.
			if (timeT >= 4) {
				ResetPositions ();

			}
			if (timeT >= 6) {
				timeT =0;
			}
		}
		// Releasing Jump while shooting is active resets the ball at once.
		if (GUI_Manager.instance.activateShooting && Input.GetButtonUp ("Jump")) {
			ResetPositions ();
		}
	}
	
	void ShootinitialForce (){
		axisEnable = false;

		BallCollisionWithCourt.instance.reset();
		Dives.instance.getBallPosition(true);
		PlayerPrefs.SetInt("playerLifeCount",1);
		// Holds the thrust from the previous shot, because it is read before thrust is recomputed
		// below.
		SwipeTime = EndTime - StartTime;
		
		count = thrust.ToString ();

		// The vertical swipe distance divided by the swipe duration, made positive. For example,
		// -300 over 0.5 s gives 600.
		thrust = targetDir.y / SwipeTime;
		if (thrust < 0f) {
			thrust *= -1;
		}
		Debug.Log (targetDir.y + "Y_FORCE");
		// Each axis is clamped to its own limits, and only z is scaled by thrust. This vector
		// feeds the dip calculation; it is not itself applied as a force.
		Force_XYZ = new Vector3 (Mathf.Clamp (targetDir.x , minXYZForce.x ,maxXYZForce.x), Mathf.Clamp (targetDir.y , minXYZForce.y ,maxXYZForce.y) ,Mathf.Clamp(targetDir.z * thrust , minXYZForce.z ,maxXYZForce.z));
		Debug.Log ("FORCE INITIAL ::" + Force_XYZ);
		// hitOnce allows one impulse per reset: it is set here to false and set back to true only
		// in ResetPositions.
		if (hitOnce) {
			rb.drag =0;
			rb.mass =1;
			rb.angularDrag =0.5f;
			soundManager.instance.play();
			autoCurlEnable = true;
			shootApplied = true;
			if(GUI_Manager.instance.arcade)
			{
				// Arcade shots pick x in [-80, 80] and push values near zero out of the middle.
				// For example, 4 becomes 14, -3 becomes -13, and exactly 0 becomes -10, since the
				// second test then fails. y and z scale the normalized direction by [50, 350] and
				// by ballSpeed.
				dirPLBL = new Vector3(Random.Range (-80f, 80f), dirPLBL.y * Random.Range (50f, 350f), dirPLBL.z * ballSpeed);
				if(dirPLBL.x >= -10 && dirPLBL.x <= 10)
				{
					if(dirPLBL.x >= -10 && dirPLBL.x <= 0)
					{
						dirPLBL.x -= 10;
					}
					if(dirPLBL.x >= 0 &&dirPLBL.x <= 10)
					{
						dirPLBL.x +=10;
					}
				}
			}
			else if(GUI_Manager.instance.timeMode)
			{
				// Time mode aims x relative to the ball's spawn x and scales y by [300, 800]. For
				// example, a spawn at x = 30 and a roll of 10 gives -20.
				dirPLBL.x = Random.Range (-50f, 50f) - posBL.x;
				dirPLBL.y = dirPLBL.y * Random.Range (300f, 800f);
				dirPLBL = new Vector3(dirPLBL.x, dirPLBL.y, dirPLBL.z*ballSpeed);
			}
			else{
				Debug.Log ("Practice Axis");
				dirPLBL.x = Random.Range (-50f, 50f) - posBL.x;
				dirPLBL.y = dirPLBL.y * Random.Range (300f, 800f);
				dirPLBL = new Vector3(dirPLBL.x, dirPLBL.y, dirPLBL.z*ballSpeed);
			}
			Debug.Log("DIRECTION "+dirPLBL);
			// Mass was just set to 1, so the impulse changes the ball's velocity by exactly
			// dirPLBL.
			rb.AddForce (dirPLBL, ForceMode.Impulse);
			hitOnce = false;
		}
		swipeEnable = true ;
		// Curl is the change in horizontal swipe movement between the first quarter of the samples
		// and the rest. With counter = 8, s1 = SwipeAxis[2].x - SwipeAxis[0].x and e1 =
		// SwipeAxis[7].x - SwipeAxis[2].x, so CurlPower = (e1 - s1) / 1.5, then clamped. With
		// counter = 0 the block is skipped and CurlPower keeps its value.
		int Y = counter / 4;
		if (Y < counter) {
			float s1 = SwipeAxis [counter / 4].x - SwipeAxis [0].x;
			float e1 = SwipeAxis [counter-1].x - SwipeAxis [counter / 4].x;
			CurlPower = e1 - s1;
			CurlPower /= 1.5f;
			CurlPower = Mathf.Clamp (CurlPower , minMaxCurlPower.x , minMaxCurlPower.y);
		}

		// Strong curl deepens the dip. For example, CurlPower = -500 gives a factor of 2 times
		// Force_XYZ.y; below 250 the factor is a flat 1.2. The result is clamped to
		// minMaxdipPower.
		if (Mathf.Abs(CurlPower) / 250f >= 1f && hitOnce == false ) {
			dipForce = Force_XYZ.y * (Mathf.Abs(CurlPower) / 250f);
		} else {
			dipForce = Force_XYZ.y * 1.2f;
		}
		dipForce = Mathf.Clamp (dipForce ,minMaxdipPower.x , minMaxdipPower.y);
	}
	
	
	void FixedUpdate (){

		if (GUI_Manager.instance.activateShooting) {
			showAxis ();
			Debug.Log (" autocurl " + curlAuto);
			// Outside arcade mode, a wide shot bends back toward the centre. For example, x = 60
			// gives (60 - 25) * 3 = 105, applied as -105 on x, capped at 200.
			if ((dirPLBL.x >= 25f) && autoCurlEnable == true && !GUI_Manager.instance.arcade) {
				curlAuto = dirPLBL.x - 25;
				curlAuto *= 3;
				curlAuto = Mathf.Clamp (curlAuto, 0, 200);
				Debug.Log ("curl ++++++++++++ " + curlAuto);
				rb.AddForce (-curlAuto, 0, 0);

			}
			if ((dirPLBL.x <= -25f) && autoCurlEnable == true && !GUI_Manager.instance.arcade) {
				curlAuto = -dirPLBL.x - 25;
				curlAuto *= 3;
				curlAuto = Mathf.Clamp (curlAuto, 0, 200);
				Debug.Log ("curl ------------- " + curlAuto);
				rb.AddForce (curlAuto, 0, 0);

			}
			// Auto-curl runs for one second of physics time after the kick and is then switched
			// off.
			if (autoCurlEnable == true) {
				curlTime += Time.deltaTime;
				if (curlTime >= 1) {
					autoCurlEnable = false;
					curlTime = 0;
				}
			}
			// Swipe curl is pushed sideways each step while SwipeTime stays above 0.2, so a 0.5 s
			// swipe curls for about 0.3 s.
			if(swipeEnable == true && SwipeTime > 0.2 )
			{
				SwipeTime -= Time.deltaTime;
				rb.AddForce (CurlPower, 0, 0);
				CountSumOfX = false;
			}
			// A downward dipForce is added on each step in which the court component's DisableDip
			// returns true.
			DipED = BallCollisionWithCourt.instance.DisableDip ();
			if (DipED == true) {
				rb.AddForce (0, -dipForce, 0);
			}
		}
	}
	
	void showAxis()
	{
		GUI_Manager.instance.LifeShow ();
		Score.text = string.Empty+BallCollisionWithCourt.instance.Goals();
	}
	
	
	void SwipeDisable()
	{
		swipeEnable = false;
		
	}
	public void clearArray(){
		// Zeroes only the samples recorded so far, then restarts sampling from index 0.
		for(int i =0;i<counter;i++){
			Force_XYZ = Vector3.zero;
			SwipeAxis[i] = Force_XYZ;
		}
		counter=0;
	}
	public void ResetPositions(){
		rb.drag = 50000;
		rb.mass = 50000;
		rb.angularDrag = 50000;
		timeT1 = 0.0f;
		// Arcade mode uses a fixed spot; time and practice modes randomize x in [-50, 50] and z in
		// [-25, 25]. If no mode is set, the previous spot is reused.
		if (GUI_Manager.instance.arcade ) {
			ballCamera = new Vector3 (0, 0, 175);
		} 
		if (GUI_Manager.instance.timeMode) {
			ballCamera = new Vector3 (Random.Range(-50f,50f) , 0 , Random.Range(-25f , 25f));
		}
		if (GUI_Manager.instance.practiceMode) {
			ballCamera = new Vector3 (Random.Range(-50f,50f) , 0 , Random.Range(-25f , 25f));
		}
		// The camera sits at height 26 directly above the ball, which sits at height 1.8.
		rb.transform.position = new Vector3 (ballCamera.x , 1.8f , ballCamera.z);
		rb.transform.localEulerAngles = new Vector3 (0 , 0 , 0);
		camera.transform.position = new Vector3 (ballCamera.x , 26f, ballCamera.z);
		GoalIndicator.text = " ";
		timeT = 0.0f;
		hitOnce = true;
		DipED = true;
		SwipeDisable ();
		Force_XYZ = Vector3.zero;
		dipForce = 0.0f;
		CurlPower = 0.0f;
		Force_XYZ = Vector3.zero;
		shootApplied = false;
		getAxis = false;
		staticPlayers.instance.staticPlayerPos ();
		BallCollisionWithCourt.instance.bonusTime = false;
		BallCollisionWithCourt.instance.checkOnce = false;
		BallCollisionWithCourt.instance.DipDisable = true;
		Dives.instance.getBallPosition(false);
		Dives.instance.diveEnable = true;
		Dives.instance.playerReset = false;
		Dives.instance.timeT2 = 0f;
		Dives.instance.resetPlayerPositions ();
		clearArray ();
		// These must come after the ball is moved, so that posBL and dirPLBL describe the new
		// spawn point and its aim at the Dives player.
		posBL = rb.transform.position;
		dirPLBL = (Dives.instance.player.transform.position - rb.transform.position).normalized;
		// Re-arms the automatic shot, which restarts the whistle countdown in Update.
		if (GUI_Manager.instance.arcade || GUI_Manager.instance.timeMode || GUI_Manager.instance.practiceMode) {
			autoShoot = true;
		}

	}
	
}

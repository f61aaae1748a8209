using UnityEngine;

/// <summary>
/// Drives the goalkeeper's Animator through two integer parameters. Key releases set a dive state
/// and schedule a reset with Invoke after 0.4 to 0.5 s. While a side state is active, Update calls
/// Dives' matching movement every frame.
/// </summary>
public class OpponentMovement : MonoBehaviour {
	private float timeMove = 0f;
	Animator anim;

	public Rigidbody rb;
	public Rigidbody ball;
	public Rigidbody player;
	public Vector3 StartPos = Vector3.zero;
	public Vector3 EndPos = Vector3.zero;
	private Vector3 playerInitailPositions;

	public int movementSpeed = 10;
	bool moveRight = false;
	bool moveLeft = false;
	private bool PositionEnable = false;

	/// <summary>
	/// Assigned in Awake; if several exist, the last one to wake is kept.
	/// </summary>
	public static OpponentMovement instance{ get; private set; }
	void Awake(){
		OpponentMovement.instance = this;
	}
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		movementSpeed = 10;
		anim.SetInteger ("GoalKeeperState", 0);
		playerInitailPositions = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// State 2 or DiveBelow 11 moves right, and state 1 or DiveBelow 12 moves left. This
		// repeats every frame until the scheduled reset clears the state.
		if (anim.GetInteger ("GoalKeeperState") == 2 || anim.GetInteger ("DiveBelow") == 11) {
			Dives.instance.rightMovement ();
			Debug.Log ("Right");
		}
		if (anim.GetInteger ("GoalKeeperState") == 1 || anim.GetInteger ("DiveBelow") == 12) {
			Dives.instance.leftMovement ();
		}
		if (Input.GetKeyUp (KeyCode.LeftArrow)) {
			leftAbove();
		}
		if (Input.GetKeyUp (KeyCode.RightArrow)) {
			rightAbove();
		}
		if (Input.GetKeyUp (KeyCode.Keypad2)) {
			rightBelow();
		}
		if (Input.GetKeyUp (KeyCode.Keypad1)) {
			leftBelow();
		}
		if (Input.GetKeyUp (KeyCode.DownArrow)) {
			frontDown();
		}
		if (Input.GetKeyUp (KeyCode.Keypad4)) {
			moveLeft1();
		}
		if (Input.GetKeyUp (KeyCode.Keypad6)) {
			moveRight1();
		}
	}
	public void leftAbove() {

		anim.SetInteger ("GoalKeeperState",1);
		Invoke("GoalKeeperStatefun", 0.5f);
	}

	public void rightAbove() {
		anim.SetInteger ("GoalKeeperState",2);
		Invoke ("GoalKeeperStatefun", 0.5f);
	}

	public void rightBelow() {

		anim.SetInteger ("DiveBelow", 11);
		// Invoke finds the method by name, so this calls GoalKeeperState below, which resets
		// DiveBelow to 10. Renaming that method would silently break the reset.
		Invoke ("GoalKeeperState", 0.5f);
	}

	public void leftBelow() {

		anim.SetInteger ("DiveBelow", 12);
		Invoke ("GoalKeeperState", 0.5f);
	}

	public void frontDown() {
		Debug.Log ("Front Dive");
		anim.SetInteger ("GoalKeeperState",4);
		Invoke("GoalKeeperStatefun", 0.4f);
	}

	public void moveRight1() {
		anim.SetInteger ("GoalKeeperState",5);
		Invoke("GoalKeeperStatefun", 0.5f);
	}

	public void moveLeft1() {
		anim.SetInteger ("GoalKeeperState",6);
		Invoke("GoalKeeperStatefun", 0.5f);
	}


	/// <summary>
	/// Returns the keeper to idle state 0. It is scheduled by name from the dive methods above.
	/// </summary>
	public void GoalKeeperStatefun(){
		anim.SetInteger ("GoalKeeperState",0);
	}
	public void GoalKeeperState(){
		anim.SetInteger ("DiveBelow",10);
	}


}

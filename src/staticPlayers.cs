/*
 * Manages three extra player objects. It keeps them inactive at start and in resetPlayers, and
 * every frame it turns its own transform toward the object tagged "ball", searching by tag each
 * time. getBallX stores an x value in a private field, and staticPlayerPos reads the goal count
 * from BallCollisionWithCourt.
 */
using UnityEngine;

public class staticPlayers : MonoBehaviour {
	public GameObject Player1;
	public GameObject Player2;
	public GameObject Player3;
	public Rigidbody P1;
	public Rigidbody P2;
	public Rigidbody P3;
	float ballRandomX;
	public Rigidbody ball;

	/// <summary>
	/// Assigned in Awake so the ball reset can call staticPlayerPos; the last instance to wake is
	/// kept.
	/// </summary>
	public static staticPlayers instance{ get; private set; }
	void Awake(){
		staticPlayers.instance = this;
	}

	// Use this for initialization
	void Start () {
		Player1.SetActive (false);
		Player2.SetActive (false);
		Player3.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.LookAt (GameObject.FindGameObjectWithTag ("ball").transform);
	}
	public void staticPlayerPos(){
		if (BallCollisionWithCourt.instance.GoalCount == 3) {
		}
		if (BallCollisionWithCourt.instance.GoalCount == 6 ) {
		}
		if (BallCollisionWithCourt.instance.GoalCount == 8) {
		}
	}
	public void resetPlayers(){
		Player1.SetActive (false);
		Player2.SetActive (false);
		Player3.SetActive (false);
	}
	public void getBallX(float x){
		ballRandomX = x;
	}
	
	
}

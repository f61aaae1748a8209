/*
 * Shows feedback messages by activating one of eight scene objects, four for goals and four for
 * misses. Any number can be active at once until resetall deactivates all eight.
 */
using UnityEngine;

public class PopMessages : MonoBehaviour {
	
	public GameObject goalShow;
	public GameObject CGoal3;
	public GameObject CGoal5;
	public GameObject missShot;
	public GameObject pole;
	public GameObject saved;
	public GameObject skillShot;
	public GameObject close;

	/// <summary>
	/// Assigned in Awake so other components can trigger messages; the last instance to wake is
	/// kept.
	/// </summary>
	public static PopMessages instance{ get; private set; }
	void Awake(){
		PopMessages.instance = this;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	#region goalMessages
	public void goalStraight() {
		goalShow.SetActive (true);
		
	}
	public void consective3(){
		CGoal3.SetActive (true);	
	}
	public void consective5(){
		CGoal5.SetActive (true);
	}
	public void skillGoalShot(){
		skillShot.SetActive (true);
	}
	#endregion

	#region negativeMessages
	public void missShotByPlayer(){
		missShot.SetActive (true);
	}
	public void savedByKeeper(){
		saved.SetActive (true);		
	}
	public void poleHit(){
		pole.SetActive (true);
	}
	public void closeToGoal(){
		close.SetActive (true);
	}
	public void resetall()
	{
		close.SetActive (false);
		pole.SetActive (false);
		saved.SetActive (false);
		missShot.SetActive (false);
		skillShot.SetActive (false);
		CGoal5.SetActive (false);
		CGoal3.SetActive (false);
		goalShow.SetActive (false);
	}
	#endregion
}

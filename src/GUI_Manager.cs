/*
 * Runs the menus and the in-game HUD for three modes: practice (Level01), arcade and time mode. It
 * switches panels and the four on-screen dive buttons and sets Time.timeScale. It also pushes
 * state into GetMouseAxis, BallCollisionWithCourt, PopMessages and soundManager through their
 * static instances. The arcade, timeMode and practiceMode flags decide what Escape does in Update
 * and which mode restart starts again. Arcade starts with 5 lives and time mode with 3;
 * BallCollisionWithCourt calls GameOver when lives run out, and the score screens read the
 * PlayerPrefs keys that class writes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GUI_Manager : MonoBehaviour {
	public GameObject goal, life, time;
	public Text topScoreArcade, topScoreTime;
	public Text ScoreonGameOver, GOverHighscore, GOMode, streaks;
	public Button gotomain;
	public GameObject buttonSoundOff;
	public GameObject pauseButton, instructionButton;
	public GameObject btn_LU, btn_LD, btn_RU, btn_RD;
	public GameObject image1, image2, image3, instructions;
	private int countNextImage;
	public GameObject Life1, Life2, Life3, Life4, Life5;
	public GameObject MainMenu, HighScore, pausePanel, GOver, Quit;
	/// <summary>
	/// menuCheck, highscore, instrucCheck and paused record which screen is open, for the Escape
	/// handling in Update; showadOnce limits GameOver to one ad per round.
	/// </summary>
	public bool activateShooting, arcade, timeMode, practiceMode, paused, menuCheck, highscore, instrucCheck, resumeEnable, showadOnce;
	/// <summary>
	/// Seconds counted in Update while resumeEnable is set; once it reaches 2, shooting is allowed
	/// again.
	/// </summary>
	public float timeT;
	private int GC_score;

	public static GUI_Manager instance {
		get;
		private set;
	}

	void Awake ()
	{
		instance = this;
	}

	// Use this for initialization
	void Start () {
		MainMenu.SetActive (true);
		Quit.SetActive (false);
		GOver.SetActive (false);
		pausePanel.SetActive (false);
		instructionButton.SetActive (true);
		activateShooting = false;
		showadOnce = true;
		GOver.SetActive (false);
		HighScore.SetActive (false);
		pauseButton.SetActive (false);
		goal.SetActive (false);
		life.SetActive (false);
		time.SetActive (false);
		instructions.SetActive (false);
		resumeEnable = false;
		disableLifeBar ();
		countNextImage = 1;
		menuCheck = true;
		btn_LU.SetActive (false);
		btn_LD.SetActive (false);
		btn_RU.SetActive (false);
		btn_RD.SetActive (false);
		// Keeps the device screen from dimming while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	/// <summary>
	/// Returns to the main menu with time frozen. lifeCount drops to 0 in the same call that clears
	/// the mode flags, so the game-over check in BallCollisionWithCourt.Update does not fire on the
	/// way out.
	/// </summary>
	public void GotoMainPanel() {
		GetMouseAxis.instance.ResetPositions ();
		GetMouseAxis.instance.autoShoot = false;
		Time.timeScale = 0;
		resetText ();
		highscore = paused = false;
		menuCheck = true;
		PopMessages.instance.resetall ();
		BallCollisionWithCourt.instance.GoalCount = 0;
		BallCollisionWithCourt.instance.lifeCount = 0;
		instance.resetArcadeTimeMode ();
		GOver.SetActive (false);
		instructions.SetActive (false);
		disableLifeBar ();
		HighScore.SetActive (false);
		MainMenu.SetActive (true);
		instructionButton.SetActive (true);
		pausePanel.SetActive (false);
		activateShooting = false;
		pauseButton.SetActive (false);
		goal.SetActive (false);
		life.SetActive (false);
		time.SetActive (false);
		btn_LU.SetActive (false);
		btn_LD.SetActive (false);
		btn_RU.SetActive (false);
		btn_RD.SetActive (false);
		topScoreTime.enabled = topScoreArcade.enabled = false;
		arcade = timeMode = practiceMode = false;
	}

	/// <summary>
	/// Freezes play and shows the pause panel; while that panel is active, Update also forces
	/// timeScale back to 0 on every frame.
	/// </summary>
	public void pause() {
		soundManager.instance.stopCrowd ();
		paused = true;
		GetMouseAxis.instance.autoShoot = false;
		activateShooting = false;
		disableLifeBar ();
		resetText ();
		Time.timeScale = 0f;
		pausePanel.SetActive (true);
		instructionButton.SetActive (false);
		HighScore.SetActive (false);
		MainMenu.SetActive (false);
		pauseButton.SetActive (false);
		goal.SetActive (false);
		life.SetActive (false);
		time.SetActive (false);
		topScoreTime.enabled = topScoreArcade.enabled = false;
		btn_LU.SetActive (false);
		btn_LD.SetActive (false);
		btn_RU.SetActive (false);
		btn_RD.SetActive (false);
		AdsManager.Instance.ShowUnityAdmob ();
	}

	/// <summary>
	/// BallCollisionWithCourt calls this on every frame while lives are at 0, so showadOnce keeps
	/// the ad to one showing. The score and mode text come from GoalCount and the current mode's
	/// PlayerPrefs best, and ballSpeed goes back to 200.
	/// </summary>
	public void GameOver (){
		if (showadOnce) {
			AdsManager.Instance.ShowUnityAdmob ();
			showadOnce = false;
		}
		GOver.SetActive (true);
		paused = false;
		ScoreonGameOver.text = string.Empty + BallCollisionWithCourt.instance.GoalCount;
		if (arcade) {
			GOverHighscore.text = string.Empty + PlayerPrefs.GetInt ("HighScoreArcade");
			GOMode.text = "Penalty";
		}
		if (timeMode) {
			GOverHighscore.text = string.Empty + PlayerPrefs.GetInt ("HighScoreTime");
			GOMode.text = "Free Kick";
		}
		Time.timeScale = 1;
		pausePanel.SetActive (false);
		GetMouseAxis.instance.autoShoot = false;
		activateShooting = false;
		pauseButton.SetActive (false);
		goal.SetActive (false);
		life.SetActive (false);
		time.SetActive (false);
		disableLifeBar ();
		topScoreTime.enabled = topScoreArcade.enabled = false;
		btn_LU.SetActive (false);
		btn_LD.SetActive (false);
		btn_RU.SetActive (false);
		btn_RD.SetActive (false);
		GetMouseAxis.instance.autoShoot = false;
		GetMouseAxis.instance.autoShoot = false;
		GetMouseAxis.instance.ballSpeed = 200;
	}

	/// <summary>
	/// Shooting resumes at once only if timeT has already reached 2; otherwise resumeEnable makes
	/// Update wait for it. Arcade shows the life panel, time mode the time panel and practice the
	/// instruction button.
	/// </summary>
	public void resume() {
		paused = false;
		Time.timeScale = 1;
		resumeEnable = true;
		btn_LU.SetActive (true);
		btn_LD.SetActive (true);
		btn_RU.SetActive (true);
		btn_RD.SetActive (true);
		enableLifeBar ();
		GetMouseAxis.instance.shootApplied = true;
		pausePanel.SetActive (false);
		pauseButton.SetActive (true);
		soundManager.instance.playCrowd ();
		goal.SetActive (true);
		if (timeT >= 2) {
			activateShooting = true;
			GetMouseAxis.instance.autoShoot = true;
			resumeEnable = false;
		}
		topScoreTime.enabled = topScoreArcade.enabled = true;
		if (arcade) {
			life.SetActive (true);
		} else if (timeMode) {
			time.SetActive (true);
		} else if (practiceMode) {
			instructionButton.SetActive (true);
		}
	}

	/// <summary>
	/// Starts the current mode again from its flags, with practice used when neither arcade nor
	/// timeMode is set. Score, save streak and ball speed are reset, and the one-ad guard is armed
	/// again.
	/// </summary>
	public void restart() {
		paused = false;
		showadOnce = true;
		GOver.SetActive (false);
		goal.SetActive (true);
		btn_LU.SetActive (true);
		btn_LD.SetActive (true);
		btn_RU.SetActive (true);
		btn_RD.SetActive (true);
		enableLifeBar ();
		if (arcade) {
			Arcade ();
			pausePanel.SetActive (false);
			GetMouseAxis.instance.ResetPositions ();
			BallCollisionWithCourt.instance.GoalCount = 0;
		}
		else if (timeMode) {
			TimeMode ();
			pausePanel.SetActive (false);
			GetMouseAxis.instance.ResetPositions ();
			BallCollisionWithCourt.instance.GoalCount = 0;
		} else {
			Level01 ();
			pausePanel.SetActive (false);
			BallCollisionWithCourt.instance.GoalCount = 0;
		}
		activateShooting = true;
		GetMouseAxis.instance.autoShoot = true;
		PopMessages.instance.resetall ();
		BallCollisionWithCourt.instance.continuousSave = 0;
		GetMouseAxis.instance.ballSpeed = 200;
	}

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a key that has not been saved yet, so a new install shows
	/// zeros.
	/// </summary>
	public void highScore(){
		menuCheck = false;
		highscore = true;
		paused = false;
		MainMenu.SetActive (false);
		pauseButton.SetActive (false);
		disableLifeBar ();
		GetMouseAxis.instance.autoShoot = false;
		activateShooting = false;
		HighScore.SetActive (true);
		topScoreArcade.text = string.Empty + PlayerPrefs.GetInt ("HighScoreArcade");
		topScoreTime.text = string.Empty + PlayerPrefs.GetInt ("HighScoreTime");
		streaks.text = string.Empty + PlayerPrefs.GetInt ("Streak");
		goal.SetActive (false);
		life.SetActive (false);
		time.SetActive (false);
		topScoreTime.enabled = topScoreArcade.enabled = true;
	}

	/// <summary>
	/// Practice mode sets no lives and hides the life bar, so the game-over checks never apply to
	/// it.
	/// </summary>
	public void Level01(){
		GetMouseAxis.instance.autoShoot = true;
		soundManager.instance.playCrowd();
		Time.timeScale = 1;
		GetMouseAxis.instance.getAxis = false;
		soundManager.instance.playCrowd ();
		instructionButton.SetActive (true);
		MainMenu.SetActive (false);
		pauseButton.SetActive (true);
		goal.SetActive (true);
		btn_LU.SetActive (true);
		btn_LD.SetActive (true);
		btn_RU.SetActive (true);
		btn_RD.SetActive (true);
		activateShooting = true;
		disableLifeBar ();
		practiceMode = true;
		arcade = timeMode = menuCheck = paused = false;
		showadOnce = true;
		GetMouseAxis.instance.ResetPositions ();
		GetMouseAxis.instance.ballSpeed = 200;
	}

	/// <summary>
	/// Arcade gives 5 lives, the same cap the streak bonus in BallCollisionWithCourt uses for this
	/// mode.
	/// </summary>
	public void Arcade(){
		soundManager.instance.playCrowd();
		GetMouseAxis.instance.getAxis = false;
		GetMouseAxis.instance.autoShoot = true;
		BallCollisionWithCourt.instance.lifeCount = 5;
		soundManager.instance.playCrowd ();
		MainMenu.SetActive (false);
		pauseButton.SetActive (true);
		activateShooting = true;
		goal.SetActive (true);
		life.SetActive (true);
		time.SetActive (false);
		btn_LU.SetActive (true);
		btn_LD.SetActive (true);
		btn_RU.SetActive (true);
		btn_RD.SetActive (true);
		enableLifeBar ();
		arcade = true;
		timeMode = practiceMode = menuCheck = false;
		PopMessages.instance.resetall ();
		paused = false;
		Time.timeScale = 1;
		showadOnce = true;
		GetMouseAxis.instance.ResetPositions ();
		GetMouseAxis.instance.ballSpeed = 200;
	}

	public void yesButton(){
		Application.Quit ();
	}
	public void noButton(){
		Quit.SetActive (false);
		MainMenu.SetActive (true);
		Time.timeScale = 1f;
	}
	/// <summary>
	/// soundOnOff equal to 1 means sound is on, so this mutes it and shows buttonSoundOff; any
	/// other value unmutes it.
	/// </summary>
	public void muteAudioSound(){
		if (soundManager.instance.soundOnOff == 1) {
			buttonSoundOff.SetActive (true);
			soundManager.instance.muteAudio ();
		} else {
			buttonSoundOff.SetActive (false);
			soundManager.instance.unmuteAudio ();
		}
	}
	public void UnmuteAudioSound(){
		soundManager.instance.unmuteAudio ();
	}

	/// <summary>
	/// Time mode gives 3 lives, matching its streak-bonus cap; here it shows the life panel, while
	/// resume shows the time panel.
	/// </summary>
	public void TimeMode(){
		soundManager.instance.playCrowd();
		BallCollisionWithCourt.instance.lifeCount = 3;
		GetMouseAxis.instance.getAxis = false;
		GetMouseAxis.instance.autoShoot = true;
		soundManager.instance.playCrowd ();
		MainMenu.SetActive (false);
		pauseButton.SetActive (true);
		activateShooting = true;
		goal.SetActive (true);
		life.SetActive (true);
		time.SetActive (false);
		btn_LU.SetActive (true);
		btn_LD.SetActive (true);
		btn_RU.SetActive (true);
		btn_RD.SetActive (true);
		enableLifeBar ();
		timeMode = true;
		arcade = practiceMode = menuCheck = false;
		PopMessages.instance.resetall ();
		paused = false;
		Time.timeScale = 1;
		showadOnce = true;
		GetMouseAxis.instance.ResetPositions ();
		GetMouseAxis.instance.ballSpeed = 200;
	}

	/// <summary>
	/// Freezes time and shows the first of three instruction images; countNextImage restarts at 1
	/// every time this opens.
	/// </summary>
	public void Ibutton (){
		MainMenu.SetActive (false);
		instrucCheck = true;
		Time.timeScale = 0;
		countNextImage = 1;
		GetMouseAxis.instance.autoShoot = false;
		activateShooting = false;
		instructions.SetActive (true);
		image1.SetActive (true);
		image2.SetActive (false);
		image3.SetActive (false);
		disableLifeBar ();
	}

	/// <summary>
	/// Pages through the images: the second press shows image 2, the third shows image 3 and the
	/// fourth closes the panel and returns to the main menu.
	/// </summary>
	public void nextInstruction(){
		countNextImage++;
		if(countNextImage == 2){
			image1.SetActive (false);
			image2.SetActive (true);
		}
		if(countNextImage == 3){
			image2.SetActive (false);
			image3.SetActive (true);
		}
		if(countNextImage == 4){
			instructions.SetActive (false);
			MainMenu.SetActive (true);
			instrucCheck = false;
		}
	}

	public void Reload() {
		PlayerPrefs.SetInt ("GC_score", 0);
		MainMenu.SetActive (false);
		GetMouseAxis.instance.autoShoot = true;
		activateShooting = true;
	}

	public bool arcadeEnable() {
		return arcade;
	}

	public bool timeModeEnable() {
		return timeMode;
	}

	public void resetArcadeTimeMode() {
		arcade = timeMode = false;
		// Sets the stored timeCount back to 0.
		PlayerPrefs.SetFloat ("timeCount", 0);
	}

	void resetText () {
		BallCollisionWithCourt.instance.resetText ();
	}

	/// <summary>
	/// Escape is handled in priority order: resume if paused, close the instructions, pause an
	/// active mode, open the quit dialog from the menu, or leave the high-score screen.
	/// </summary>
	void Update () {
		if (pausePanel.activeSelf) {
			Time.timeScale = 0;
		}
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (paused) {
				resume ();
			} else if (instrucCheck) {
				instructions.SetActive (false);
				MainMenu.SetActive (true);
				instrucCheck = false;
			} else if (arcade || timeMode || practiceMode) {
					pause ();
			} else if (menuCheck) {
				Quit.SetActive (true);
				AdsManager.Instance.ShowUnityAdmob ();
				MainMenu.SetActive (false);
			} else if(highscore){
				HighScore.SetActive (false);
				MainMenu.SetActive (true);
			}
		}
		// Counts game time after a resume; at 2 seconds it allows shooting and stops counting.
		if (resumeEnable) {
			timeT += Time.deltaTime;
			if (timeT >= 2) {
				activateShooting = true;
				resumeEnable = false;
			}
		}
	}

	/// <summary>
	/// Shows the first n icons for a lifeCount of 1 to 5; any other value leaves the icons as they
	/// were. After enableLifeBar, for example, a count of 0 leaves all five visible.
	/// </summary>
	public void LifeShow (){
		if (BallCollisionWithCourt.instance.lifeCount == 1) {
			Life1.SetActive (true);
			Life2.SetActive (false);
			Life3.SetActive (false);
			Life4.SetActive (false);
			Life5.SetActive (false);
		}	else if (BallCollisionWithCourt.instance.lifeCount == 2) {
			Life1.SetActive (true);
			Life2.SetActive (true);
			Life3.SetActive (false);
			Life4.SetActive (false);
			Life5.SetActive (false);
		}	else if (BallCollisionWithCourt.instance.lifeCount == 3) {
			Life1.SetActive (true);
			Life2.SetActive (true);
			Life3.SetActive (true);
			Life4.SetActive (false);
			Life5.SetActive (false);
		}	else if (BallCollisionWithCourt.instance.lifeCount == 4) {
			Life1.SetActive (true);
			Life2.SetActive (true);
			Life3.SetActive (true);
			Life4.SetActive (true);
			Life5.SetActive (false);
		}	else if (BallCollisionWithCourt.instance.lifeCount == 5 ) {
			Life1.SetActive (true);
			Life2.SetActive (true);
			Life3.SetActive (true);
			Life4.SetActive (true);
			Life5.SetActive (true);
		}
	}

	public void enableLifeBar(){
		Life1.SetActive (true);
		Life2.SetActive (true);
		Life3.SetActive (true);
		Life4.SetActive (true);
		Life5.SetActive (true);
		LifeShow ();
	}

	public void disableLifeBar(){
		Life1.SetActive (false);
		Life2.SetActive (false);
		Life3.SetActive (false);
		Life4.SetActive (false);
		Life5.SetActive (false);
	}

	public void share() { 
		// Hands a title and a store link to SocialNetworks.ShareURL.
		SocialNetworks.ShareURL ("Soccer Players:Goalkeeper game", "https://play.google.com/store/apps/developer?id=com.soccer.player.goalkeeper.game.free");
	}
	public void moreapps(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}
}

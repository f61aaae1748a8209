// The three scenes that the Unity editor would hold, built in code: the objects, the scripts on them
// with their fields set, and where they stand. The ball rests at the origin; the goal line is at
// z 240 with the posts at x -24 and 24 and the bar at y 17, and the keeper stands in front of it,
// facing the pitch. Art and sound clips are blank placeholders.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// Registers each builder under the exact name that SceneManager.LoadScene later looks up. A
	/// name that was never registered makes the dictionary indexer in LoadScene throw
	/// KeyNotFoundException, so "Kick Flick" must keep its space.
	/// </summary>
	public static void Add () {
		SceneManager.AddScene ("MainScreen", MainScreen);
		SceneManager.AddScene ("Levels", Levels);
		SceneManager.AddScene ("Kick Flick", KickFlick);
	}

	/// <summary>
	/// The menu is one object carrying both the level loader and the back-press plug-in script, so
	/// Program.Press finds their public methods on the same object.
	/// </summary>
	static void MainScreen () {
		GameObject menu = new GameObject ("MainScreen");
		menu.AddComponent<LoadGameLevel> ();
		menu.AddComponent<StartAppBackPlugin> ();
	}

	static void Levels () {
		new GameObject ("Levels").AddComponent<LoadGameLevel> ();
	}

	static void KickFlick () {
		// These fields are filled while Loop.building is true. LoadScene calls Awake and OnEnable
		// only after this builder returns, so the GUI manager never sees a reference that is still
		// null.
		GUI_Manager gui = new GameObject ("GUI").AddComponent<GUI_Manager> ();
		gui.MainMenu = Make ("MainMenu");
		gui.HighScore = Make ("HighScore");
		// Each label is a Text on a child of its panel. Because activeInHierarchy checks the
		// parents, a label counts as shown only while its panel is active.
		gui.topScoreArcade = Label ("topScoreArcade", gui.HighScore);
		gui.topScoreTime = Label ("topScoreTime", gui.HighScore);
		gui.streaks = Label ("streaks", gui.HighScore);
		gui.pausePanel = Make ("pausePanel");
		gui.GOver = Make ("GOver");
		gui.ScoreonGameOver = Label ("ScoreonGameOver", gui.GOver);
		gui.GOverHighscore = Label ("GOverHighscore", gui.GOver);
		gui.GOMode = Label ("GOMode", gui.GOver);
		gui.Quit = Make ("Quit");
		gui.instructions = Make ("instructions");
		gui.image1 = Make ("image1", gui.instructions);
		gui.image2 = Make ("image2", gui.instructions);
		gui.image3 = Make ("image3", gui.instructions);
		gui.goal = Make ("goal");
		// Score and GoalIndicator are not stored on the GUI manager. They are handed to the
		// free-kick manager further down.
		Text score = Label ("Score", gui.goal);
		Text goalIndicator = Label ("GoalIndicator", gui.goal);
		gui.life = Make ("life");
		gui.Life1 = Make ("Life1", gui.life);
		gui.Life2 = Make ("Life2", gui.life);
		gui.Life3 = Make ("Life3", gui.life);
		gui.Life4 = Make ("Life4", gui.life);
		gui.Life5 = Make ("Life5", gui.life);
		gui.time = Make ("time");
		gui.pauseButton = Make ("pauseButton");
		gui.instructionButton = Make ("instructionButton");
		gui.btn_LU = Make ("btn_LU");
		gui.btn_LD = Make ("btn_LD");
		gui.btn_RU = Make ("btn_RU");
		gui.btn_RD = Make ("btn_RD");
		gui.buttonSoundOff = Make ("buttonSoundOff");
		// During building, SetActive only clears the flag and sends no OnDisable, and LoadScene
		// then skips waking this inactive object.
		gui.buttonSoundOff.SetActive (false);

		GameObject sound = new GameObject ("soundManager");
		soundManager sounds = sound.AddComponent<soundManager> ();
		// Each clip is an empty object with only a name. The stub source logs that name, which
		// gives lines such as "sound whistle".
		sounds.impact = new AudioClip { name = "impact" };
		sounds.crowd = new AudioClip { name = "crowd" };
		sounds.whistle = new AudioClip { name = "whistle" };
		sounds.goal = new AudioClip { name = "goal" };
		sounds.Theme = new AudioClip { name = "Theme" };
		// All five sources sit on one object, and GetComponent returns only the first of them.
		// Each source must therefore be reached through the field it is stored in.
		sounds.audioKick = sound.AddComponent<AudioSource> ();
		sounds.audioCrowd = sound.AddComponent<AudioSource> ();
		sounds.whistleSource = sound.AddComponent<AudioSource> ();
		sounds.goalSource = sound.AddComponent<AudioSource> ();
		sounds.ThemeSource = sound.AddComponent<AudioSource> ();

		PopMessages messages = new GameObject ("PopMessages").AddComponent<PopMessages> ();
		// All pop-ups share one start marker and one end marker, so each rises from y 20 to y 30
		// at z 200.
		Transform from = Place (Make ("popStart"), 0, 20, 200).transform;
		Transform to = Place (Make ("popEnd"), 0, 30, 200).transform;
		messages.goalShow = Pop ("goalShow", from, to);
		messages.CGoal3 = Pop ("CGoal3", from, to);
		messages.CGoal5 = Pop ("CGoal5", from, to);
		messages.missShot = Pop ("missShot", from, to);
		messages.pole = Pop ("pole", from, to);
		messages.saved = Pop ("saved", from, to);
		messages.skillShot = Pop ("skillShot", from, to);
		messages.close = Pop ("close", from, to);

		// The ball's 2-unit box is centred at y 1.8, so its bottom is at 0.8. The "ball" tag is
		// how Program.Where and FindGameObjectWithTag find it.
		GameObject ball = Place (Make ("Ball"), 0, 1.8f, 0);
		ball.tag = "ball";
		Rigidbody ballBody = ball.AddComponent<Rigidbody> ();
		ball.AddComponent<Collider> ().size = new Vector3 (2, 2, 2);
		ball.AddComponent<BallCollisionWithCourt> ();

		// The keeper's box spans x -3 to 3, y 0 to 12 and z 234 to 238, just in front of the goal
		// line. Being kinematic, it is skipped by the stub physics and moves only when its
		// position is set.
		GameObject keeper = Box ("GoalKeeper", 0, 6, 236, 6, 12, 4, false);
		keeper.tag = "OpponentPlayer";
		Rigidbody keeperBody = keeper.AddComponent<Rigidbody> ();
		keeperBody.isKinematic = true;
		keeper.AddComponent<Animator> ();
		keeper.AddComponent<OpponentMovement> ();
		keeper.AddComponent<Dives> ().player = keeperBody;
		keeper.AddComponent<playerLookatball> ();

		GameObject camera = Place (Make ("Camera"), 0, 26, 0);
		Rigidbody cameraBody = camera.AddComponent<Rigidbody> ();
		cameraBody.isKinematic = true;
		camera.AddComponent<cameraLookat> ();
		// This goal marker has a tag and a position but no collider, so it never takes part in
		// collisions.
		Place (Make ("GoalPost"), 0, 8, 240).tag = "goalPost";

		// The posts, bar and nets are solid boxes. A ball touching one gets OnCollisionEnter and
		// is stopped. The boxes built with true are triggers, which send OnTriggerEnter and let
		// the ball fly on.
		Box ("LeftPoll", -24, 8, 240, 2, 16, 2, false);
		Box ("RightPoll", 24, 8, 240, 2, 16, 2, false);
		Box ("TopPoll", 0, 17, 240, 50, 2, 2, false);
		// The goal detector spans x -23 to 23, y -2 to 16 and z 242 to 248. That is inside the
		// posts' inner faces at ±23, under the bar's underside at 16, and behind the posts' back
		// faces at z 241.
		Box ("GoalDetector", 0, 7, 245, 46, 18, 6, true);
		Box ("TopNet", 0, 17, 246, 50, 2, 10, false);
		Box ("LeftNet", -25, 8, 246, 2, 16, 10, false);
		Box ("RightNet", 25, 8, 246, 2, 16, 10, false);
		Box ("BackNet", 0, 8, 251, 50, 16, 2, false);
		Box ("BackNetSupport", 0, 8, 254, 50, 16, 2, false);
		Box ("TopNetSupport", 0, 17, 254, 50, 2, 2, false);
		// The bonus boxes sit in the mouth of the goal at z 238 to 240. For example, the first
		// spans x -22 to -14 and y 10 to 16, the top-left corner.
		Box ("BonusCollider1", -18, 13, 239, 8, 6, 2, true);
		Box ("BonusCollider2", 18, 13, 239, 8, 6, 2, true);
		Box ("BonusCollider3", 0, 14, 239, 8, 4, 2, true);
		// The close boxes span x 26 to 34 on either side, just outside the posts.
		Box ("CloseLeft", -30, 8, 240, 8, 18, 4, true).tag = "CloseCollider";
		Box ("CloseRight", 30, 8, 240, 8, 18, 4, true).tag = "CloseCollider";

		// The wall stands halfway to the goal line. Its players are children, so they share its
		// active state.
		GameObject wall = Place (Make ("Wall"), 0, 6, 120);
		staticPlayers players = wall.AddComponent<staticPlayers> ();
		players.Player1 = Make ("Player1", wall);
		players.Player2 = Make ("Player2", wall);
		players.Player3 = Make ("Player3", wall);

		GetMouseAxis kicker = new GameObject ("FreeKickManager").AddComponent<GetMouseAxis> ();
		kicker.rb = ballBody;
		kicker.camera = cameraBody;
		kicker.Score = score;
		kicker.GoalIndicator = goalIndicator;
		// These bounds give a sideways force of -50 to 50, an upward force of 0 to 20 and a
		// forward force of up to 500, with curl of ±100 and dip of 0 to 30.
		kicker.minXYZForce = new Vector3 (-50, 0, 0);
		kicker.maxXYZForce = new Vector3 (50, 20, 500);
		kicker.minMaxCurlPower = new Vector2 (-100, 100);
		kicker.minMaxdipPower = new Vector2 (0, 30);

		// With a loader in the match scene, presses such as BackToMain still find a script that
		// declares that method.
		new GameObject ("LoadGameLevel").AddComponent<LoadGameLevel> ();
	}

	/// <summary>
	/// The GameObject constructor already adds the object to SceneManager.objects. The parent link
	/// only ties the child's active state to the parent's.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null) {
		GameObject o = new GameObject (name);
		if (parent != null) {
			o.transform.parent = parent.transform;
		}
		return o;
	}

	static GameObject Place (GameObject o, float x, float y, float z) {
		o.transform.position = new Vector3 (x, y, z);
		return o;
	}

	static Text Label (string name, GameObject panel) {
		return Make (name, panel).AddComponent<Text> ();
	}

	/// <summary>
	/// The size is the full extent around the centre. Overlap compares twice the gap between
	/// centres with the sum of the two sizes.
	/// </summary>
	static GameObject Box (string name, float x, float y, float z, float width, float height, float depth, bool trigger) {
		GameObject o = Place (Make (name), x, y, z);
		Collider box = o.AddComponent<Collider> ();
		box.size = new Vector3 (width, height, depth);
		box.isTrigger = trigger;
		return o;
	}

	/// <summary>
	/// Each pop-up is built inactive, so LoadScene does not wake it. Its first SetActive(true)
	/// calls Awake and then OnEnable.
	/// </summary>
	static GameObject Pop (string name, Transform from, Transform to) {
		GameObject o = Make (name);
		PopUp popUp = o.AddComponent<PopUp> ();
		popUp.startPos = from;
		popUp.endPos = to;
		popUp.posDuration = 1;
		popUp.scaleResize = 2;
		popUp.scaleDuration = 1;
		o.SetActive (false);
		return o;
	}
}

/*
 * Tests the game end to end by feeding it the same command lines that Program.Run reads, then
 * asserting on the loaded scene, which objects are active, text contents, stub positions, the log,
 * standard output and the values in PlayerPrefs. Positions are compared through Vector3.ToString,
 * which rounds to one decimal, so small float noise does not matter. Timings follow the loop's
 * 0.02 s frame, so "wait 3.5" runs 175 frames. One test starts the program as a separate process
 * to show that values kept in playerprefs.txt survive a restart.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One test a job of shared/JOBS.md, in its order.
public class JobTests : Play {

	[Fact]
	public void Start_opens_the_main_screen_then_the_match_on_its_main_menu () {
		// Five frames let the main screen's scripts run before the log is searched for the line
		// that the StartApp stub writes.
		Run ("wait 0.1");
		Assert.Equal ("MainScreen", SceneManager.loadedScene);
		Assert.Contains ("StartApp ad loaded", log.ToString ());
		Run ("press loadLevel", "wait 1");
		Assert.Equal ("Kick Flick", SceneManager.loadedScene);
		Assert.True (Shown ("MainMenu"));
		// The panel name goes in as the message, so a failure names the panel that was left
		// showing.
		foreach (string hidden in new[] { "HighScore", "pausePanel", "GOver", "Quit", "instructions", "goal", "life", "time", "pauseButton" }) {
			Assert.False (Shown (hidden), hidden);
		}
		Assert.True (soundManager.instance.ThemeSource.isPlaying && soundManager.instance.audioCrowd.isPlaying);
	}

	[Fact]
	public void Practice_kicks_from_a_random_spot_every_seven_seconds () {
		Run ("press loadLevel", "press Level01");
		Vector3 spot = Ball.transform.position;
		Assert.True (Math.Abs (spot.x) <= 50 && Math.Abs (spot.z) <= 25 && spot.y == 1.8f);
		// At 2.1 s the whistle has sounded but the ball has not moved. One second later it is more
		// than 10 units further on, so the kick falls in between.
		Run ("wait 2.1");
		Assert.Contains ("sound whistle", log.ToString ());
		Assert.Equal (spot.z, Ball.transform.position.z);
		Run ("wait 1");
		Assert.True (Ball.transform.position.z > spot.z + 10);
		// At 7.1 s the ball is back at height 1.8 on a different x, which is the next random spot.
		Run ("wait 4");
		Assert.Equal (1.8f, Ball.transform.position.y);
		Assert.NotEqual (spot.x, Ball.transform.position.x);
		Kick ();
		Assert.Equal (0, Court.lifeCount);
		Assert.False (Shown ("life"));
	}

	[Fact]
	public void Penalty_counts_goals_against_five_lives_and_saves_as_score () {
		Run ("press loadLevel", "press Arcade");
		Assert.Equal (5, Court.lifeCount);
		// The penalty spot is at z 175, 65 units short of the goal line at 240.
		Assert.Equal ("(0.0, 1.8, 175.0)", Ball.transform.position.ToString ());
		int saves = 0;
		for (int shot = 0; shot < 30 && !Shown ("GOver"); shot++) {
			int lives = Court.lifeCount, goalSounds = Count (log, "sound goal");
			// The keeper faces -z, so its left is +x. A shot drifting toward +x therefore gets the
			// left dive, and 3.5 s lets each shot end. At most 30 shots are taken.
			Run (Kick ().velocity.x > 0 ? "press DiveLeftAboveAnim" : "press DiveRightAboveAnim", "wait 3.5");
			// A lost life must come with a new goal sound. Otherwise a rise in GoalCount is
			// counted as a save and must show on the Score text.
			if (Court.lifeCount < lives) {
				Assert.True (Count (log, "sound goal") > goalSounds);
			} else if (Court.GoalCount > saves) {
				saves++;
				Assert.Equal (saves.ToString (), Text ("Score"));
			}
		}
		Assert.True (saves > 0);
		Assert.Equal ("Penalty", Text ("GOMode"));
		Assert.Equal (saves.ToString (), Text ("ScoreonGameOver"));
		Assert.Equal (saves.ToString (), Text ("GOverHighscore"));
		Assert.Equal (saves, PlayerPrefs.GetInt ("HighScoreArcade"));
		Assert.True (PlayerPrefs.GetInt ("Streak") > 0);
	}

	[Fact]
	public void Free_kick_adds_time_for_goals_and_speeds_the_ball_up () {
		Run ("press loadLevel", "press TimeMode");
		Assert.Equal (3, Court.lifeCount);
		int fastest = 0;
		for (int shot = 0; shot < 30 && !Shown ("GOver"); shot++) {
			int lives = Court.lifeCount;
			Kick ();
			float time = GetMouseAxis.instance.timeCount;
			// Each life lost within 3.5 s must have added about 3 or 5 seconds to the timer,
			// within 0.1.
			if (Until (() => Court.lifeCount < lives, 3.5f)) {
				float added = GetMouseAxis.instance.timeCount - time;
				Assert.True (Math.Abs (added - 3) < 0.1f || Math.Abs (added - 5) < 0.1f, "added " + added);
			}
			Run ("wait 1");
			fastest = Math.Max (fastest, GetMouseAxis.instance.ballSpeed);
		}
		// Across up to 30 shots, the ball speed must reach at least 250.
		Assert.True (fastest >= 250);
		Assert.Equal ("Free Kick", Text ("GOMode"));
		Assert.Equal (PlayerPrefs.GetInt ("HighScoreTime").ToString (), Text ("GOverHighscore"));
	}

	[Fact]
	public void Keeper_dives_slide_it_aside_until_the_next_reset () {
		Run ("press loadLevel", "wait 3", "press DiveLeftAboveAnim", "wait 0.6");
		// After the left dive the keeper sits near the post at x 24, and the animator state is
		// back to 0.
		Assert.InRange (Keeper.transform.position.x, 20, 26);
		Assert.Equal (0, Keeper.GetComponent<Animator> ().GetInteger ("GoalKeeperState"));
		// Keypad6 brings the keeper back near x 0 and Keypad4 sends it to the +x side again.
		// Arcade then puts it back at its built position (0, 6, 236).
		Run ("key Keypad6", "wait 1");
		Assert.InRange (Keeper.transform.position.x, -2, 2);
		Run ("key Keypad4", "wait 1");
		Assert.InRange (Keeper.transform.position.x, 22, 26);
		Run ("press Arcade");
		Assert.Equal ("(0.0, 6.0, 236.0)", Keeper.transform.position.ToString ());
		Run ("press leftAbove", "wait 0.6");
		Assert.InRange (Keeper.transform.position.x, 20, 26);
	}

	[Fact]
	public void Shot_messages_show_rise_grow_and_hide () {
		Run ("press loadLevel", "press Arcade");
		Aim (10, 6);
		Assert.True (Until (() => Shown ("goalShow"), 3.5f));
		Run ("wait 0.5");
		// Within 0.5 s the pop-up has risen above its start height of 20 and grown past 1.2. By
		// 1.1 s, past its 1 s duration, it is hidden and its scale is back to 1.
		Assert.True (Find ("goalShow").transform.position.y > 21 && Find ("goalShow").transform.localScale.x > 1.2f);
		Run ("wait 0.6");
		Assert.False (Shown ("goalShow"));
		Assert.Equal (1, Find ("goalShow").transform.localScale.x);
		// A shot aimed at x 0 goes at the keeper, which stands centred there, so it must be saved.
		Aim (0, 6);
		Assert.True (Until (() => Shown ("saved"), 3.5f));
		Run ("press GotoMainPanel");
		Assert.False (Shown ("saved"));
	}

	[Fact]
	public void Pause_stops_the_match_and_resume_goes_on () {
		Run ("press loadLevel", "press Arcade", "wait 1", "press pause");
		Assert.True (Shown ("pausePanel"));
		// With a time scale of 0, deltaTime is 0, so the loop skips FixedUpdate and physics, and
		// the 5 s wait advances no game time.
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (0.1f, soundManager.instance.audioCrowd.volume);
		Assert.Contains ("ad shown", output.ToString ());
		Run ("wait 5");
		Assert.Equal (0, Ball.velocity.z);
		Run ("key Escape");
		Assert.False (Shown ("pausePanel"));
		Assert.True (Shown ("life"));
		Kick ();
		Assert.True (GUI_Manager.instance.activateShooting);
	}

	[Fact]
	public void Restart_replays_the_mode_and_the_main_panel_clears_it () {
		Run ("press loadLevel", "press Arcade");
		Aim (0, 6);
		Run ("wait 3.5");
		Aim (10, 6);
		Run ("wait 3.5");
		// One save and one goal: the goal cost a life and the save raised GoalCount.
		Assert.Equal (4, Court.lifeCount);
		Assert.Equal (1, Court.GoalCount);
		Run ("press restart");
		Assert.True (GUI_Manager.instance.arcade);
		Assert.Equal (5, Court.lifeCount);
		Assert.Equal (0, Court.GoalCount);
		Run ("press GotoMainPanel");
		Assert.True (Shown ("MainMenu"));
		Assert.False (Shown ("goal") || Shown ("life") || GUI_Manager.instance.arcade);
		Assert.Equal (0, Court.lifeCount);
	}

	[Fact]
	public void High_scores_show_what_an_earlier_run_kept () {
		PlayerPrefs.SetInt ("HighScoreArcade", 4);
		PlayerPrefs.SetInt ("HighScoreTime", 6);
		PlayerPrefs.SetInt ("Streak", 2);
		// The child reads its commands from standard input, and closing that stream ends its loop.
		// Its error stream is drained in the background so a full pipe cannot stall it while the
		// output is read.
		ProcessStartInfo start = new ProcessStartInfo ("dotnet", typeof (Program).Assembly.Location) {
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
		};
		using (Process program = Process.Start (start)) {
			program.StandardInput.Write ("press loadLevel\npress highScore\nshow\n");
			program.StandardInput.Close ();
			program.StandardError.ReadToEndAsync ();
			string shown = program.StandardOutput.ReadToEnd ();
			Assert.Contains ("topScoreArcade: 4", shown);
			Assert.Contains ("topScoreTime: 6", shown);
			Assert.Contains ("streaks: 2", shown);
		}
		// In this process, Escape must close the high-score panel and bring back the main menu.
		Run ("press loadLevel", "press highScore", "key Escape");
		Assert.False (Shown ("HighScore"));
		Assert.True (Shown ("MainMenu"));
	}

	[Fact]
	public void Instructions_page_through_and_close () {
		Run ("press loadLevel", "press Ibutton");
		Assert.True (Shown ("image1") && !Shown ("MainMenu"));
		Run ("press nextInstruction");
		Assert.True (Shown ("image2") && !Shown ("image1"));
		Run ("press nextInstruction");
		Assert.True (Shown ("image3") && !Shown ("image2"));
		Run ("press nextInstruction");
		Assert.True (Shown ("MainMenu") && !Shown ("instructions"));
		// Escape on the instructions closes them just as the last page does.
		Run ("press Ibutton", "key Escape");
		Assert.True (Shown ("MainMenu") && !Shown ("instructions"));
	}

	[Fact]
	public void Sound_is_muted_and_unmuted () {
		Run ("press loadLevel", "press muteAudioSound");
		soundManager sounds = soundManager.instance;
		AudioSource[] sources = { sounds.audioKick, sounds.audioCrowd, sounds.whistleSource, sounds.goalSource, sounds.ThemeSource };
		Assert.All (sources, source => Assert.True (source.mute));
		Assert.True (Shown ("buttonSoundOff"));
		Assert.Equal (0, PlayerPrefs.GetInt ("soundOnOff"));
		Run ("press muteAudioSound");
		Assert.All (sources, source => Assert.False (source.mute));
		Assert.False (Shown ("buttonSoundOff"));
		// Unmuting right after muting must clear every mute and store 1 in "soundOnOff".
		Run ("press muteAudioSound", "press UnmuteAudioSound");
		Assert.All (sources, source => Assert.False (source.mute));
		Assert.Equal (1, PlayerPrefs.GetInt ("soundOnOff"));
	}

	[Fact]
	public void Escape_on_the_menu_asks_before_quitting () {
		Run ("press loadLevel", "key Escape");
		Assert.True (Shown ("Quit") && !Shown ("MainMenu"));
		Assert.Contains ("ad shown", output.ToString ());
		Run ("press noButton");
		Assert.True (Shown ("MainMenu") && !Shown ("Quit"));
		Run ("key Escape", "press yesButton");
		// yesButton ends the game through Application.Quit, which clears isPlaying.
		Assert.False (Application.isPlaying);
	}

	[Fact]
	public void Share_and_more_apps_hand_on_their_links () {
		Run ("press loadLevel", "press share", "press moreapps");
		Assert.Contains ("share \"Soccer Players:Goalkeeper game\" https://play.google.com/store/apps/developer?id=com.soccer.player.goalkeeper.game.free", output.ToString ());
		Assert.Contains ("open https://play.google.com/store/apps/developer?id=Sample+Studio", output.ToString ());
	}

	[Fact]
	public void Reload_clears_the_score_and_arms_the_shot () {
		// Setting 5 first shows that Reload wrote the 0 itself.
		PlayerPrefs.SetInt ("GC_score", 5);
		Run ("press loadLevel", "press Reload");
		Assert.Equal (0, PlayerPrefs.GetInt ("GC_score"));
		Assert.False (Shown ("MainMenu"));
		Kick ();
	}

	[Fact]
	public void Scene_loaders_load_their_scenes_and_clear_the_score () {
		Run ("press loadLevel", "press Arcade", "press BackToMain");
		Assert.False (GUI_Manager.instance.arcade);
		string[][] loads = {
			new[] { "loadLevelsScreen", "Levels" }, new[] { "loadLevel01", "Kick Flick" },
			new[] { "loadLevelPractice", "Kick Flick" }
		};
		foreach (string[] load in loads) {
			PlayerPrefs.SetInt ("GC_score", 5);
			Run ("press " + load[0]);
			Assert.Equal (load[1], SceneManager.loadedScene);
			Assert.Equal (0, PlayerPrefs.GetInt ("GC_score"));
		}
		// Exit must end the game as yesButton does.
		Run ("press Exit");
		Assert.False (Application.isPlaying);
	}

	[Fact]
	public void Back_key_on_the_main_screen_quits () {
		// On the main screen the back key quits at once, since the StartApp stub's onBackPressed
		// always returns false.
		Run ("wait 0.1", "key Escape");
		Assert.False (Application.isPlaying);
	}

	[Fact]
	public void Camera_stands_above_the_ball_and_looks_at_the_goal () {
		Run ("press loadLevel", "press Arcade", "wait 0.1");
		Transform camera = Find ("Camera").transform;
		// The camera keeps the ball's z at a height of 26 and looks slightly down toward the goal.
		// "-0.0" is a small negative value after rounding.
		Assert.Equal ("(0.0, 26.0, 175.0)", camera.position.ToString ());
		Assert.Equal ("(0.0, -0.3, 1.0)", camera.forward.ToString ());
		Assert.Equal ("(0.0, -0.0, -1.0)", Keeper.transform.forward.ToString ());
		Assert.Equal ("(0.0, -0.1, 1.0)", Find ("Wall").transform.forward.ToString ());
		Assert.False (Shown ("Player1") || Shown ("Player2") || Shown ("Player3"));
	}

	[Fact]
	public void Space_puts_the_ball_back_on_its_spot () {
		Run ("press loadLevel", "press Arcade");
		Kick ();
		// Space must return the ball to its spot with no forward speed left.
		Run ("wait 0.1", "key Space", "wait 0.02");
		Assert.Equal ("(0.0, 1.8, 175.0)", Ball.transform.position.ToString ());
		Assert.Equal (0, Ball.velocity.z);
	}

	[Fact]
	public void Net_hit_stops_curl_and_dip () {
		Run ("press loadLevel", "press Arcade");
		// x 26 aims at the right side net. Hitting it must end curl and dip without costing a
		// life.
		Aim (26, 8);
		Assert.True (GetMouseAxis.instance.swipeEnable && Court.DipDisable);
		Run ("wait 0.5");
		Assert.False (GetMouseAxis.instance.swipeEnable || Court.DipDisable);
		Assert.Equal (5, Court.lifeCount);
	}
}

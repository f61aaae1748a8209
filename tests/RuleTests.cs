/*
 * Checks the game's rules end to end. Every test starts from the fresh game that Play's
 * constructor opens, presses menu buttons through Program commands, and then either uses Aim to
 * send the ball at a spot and runs frames until scoring reacts, or drives the keeper and panels
 * with keys. Results are read from court counters, the ball script's time and speed, PlayerPrefs,
 * logged sound and ad lines, and shown panels. Court fields such as lives and streak are set
 * directly to reach edge states quickly.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests : Play {

	[Fact]
	public void Goal_costs_a_life_never_below_zero_and_plays_the_goal_sound () {
		Run ("press loadLevel", "press Level01");
		Aim (-10, 6);
		// The sound line lands in the log writer, which is kept for the whole test, so the later
		// Arcade goal must raise the count to 2.
		Assert.True (Until (() => Count (log, "sound goal") == 1, 1));
		Assert.Equal (0, Court.lifeCount);
		Run ("wait 3", "press Arcade");
		Aim (10, 6);
		Assert.True (Until (() => Court.lifeCount == 4, 1));
		Assert.Equal (2, Count (log, "sound goal"));
	}

	[Fact]
	public void Save_raises_score_the_mode_high_score_and_streak () {
		Run ("press loadLevel", "press Arcade");
		Aim (0, 6);
		Run ("wait 3.1");
		Assert.Equal (1, Court.GoalCount);
		// High scores are kept per mode, but the streak key is shared and keeps counting across
		// the mode switch.
		Assert.Equal (1, PlayerPrefs.GetInt ("HighScoreArcade"));
		Assert.Equal (0, PlayerPrefs.GetInt ("HighScoreTime"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Streak"));
		Run ("press TimeMode");
		Aim (0, 6);
		Run ("wait 3.1");
		Assert.Equal (2, Court.GoalCount);
		Assert.Equal (1, PlayerPrefs.GetInt ("HighScoreArcade"));
		// Score carries into TimeMode, so its record starts at 2 while the Arcade record stays 1.
		Assert.Equal (2, PlayerPrefs.GetInt ("HighScoreTime"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Streak"));
	}

	[Fact]
	public void Three_and_five_saves_in_a_row_give_a_life_up_to_the_mode_cap () {
		Run ("press loadLevel", "press Arcade");
		int[][] cases = { new[] { 3, 4, 5 }, new[] { 5, 5, 5 } };
		foreach (string mode in new[] { "Arcade", "TimeMode" }) {
			Run ("press " + mode);
			foreach (int[] streak in cases) {
				// Each case is streak before, lives before and lives expected. TimeMode shifts
				// lives down by 2, so streak 3 with 2 lives must end at 3.
				Court.continuousSave = streak[0];
				Court.lifeCount = mode == "Arcade" ? streak[1] : streak[1] - 2;
				Court.bonusOnce3 = Court.bonusOnce5 = true;
				Aim (60, 6);
				Run ("wait 3.1");
				Assert.Equal (mode == "Arcade" ? streak[2] : streak[2] - 2, Court.lifeCount);
			}
		}
	}

	[Fact]
	public void Game_over_at_no_lives_in_both_modes_shows_its_ad_once () {
		Run ("press loadLevel");
		foreach (string mode in new[] { "Arcade", "TimeMode" }) {
			int ads = Count (output, "ad shown");
			Run ("press GotoMainPanel", "press " + mode);
			Court.lifeCount = 1;
			Aim (10, 6);
			Assert.True (Until (() => Shown ("GOver"), 1));
			Run ("wait 1");
			// Compared against the count taken before this mode, so the first mode's ad is not
			// counted twice.
			Assert.Equal (ads + 1, Count (output, "ad shown"));
			Assert.Equal (mode == "Arcade" ? "Penalty" : "Free Kick", Text ("GOMode"));
		}
	}

	[Fact]
	public void Free_kick_goals_add_time_and_even_lives_speed_the_ball_up_to_its_limit () {
		Run ("press loadLevel", "press TimeMode");
		Aim (10, 6);
		Assert.True (Until (() => Court.lifeCount == 2, 1));
		Assert.InRange (GetMouseAxis.instance.timeCount, 2.9f, 3);
		Run ("wait 3.1");
		Assert.Equal (250, GetMouseAxis.instance.ballSpeed);
		Aim (18, 13);
		float time = GetMouseAxis.instance.timeCount;
		Assert.True (Until (() => Court.lifeCount == 1, 1));
		// Time keeps running, so this goal's bonus is measured as a difference, about 5 seconds
		// here against about 3 before.
		Assert.InRange (GetMouseAxis.instance.timeCount - time, 4.9f, 5);
		Run ("wait 3.1");
		Assert.Equal (250, GetMouseAxis.instance.ballSpeed);
		Court.lifeCount = 2;
		GetMouseAxis.instance.ballSpeed = 550;
		Aim (60, 6);
		Run ("wait 3.1");
		// Speed already at 550 must stay there after the save.
		Assert.Equal (550, GetMouseAxis.instance.ballSpeed);
	}

	[Fact]
	public void One_dive_per_three_seconds_and_each_dive_state_goes_back_to_idle () {
		Run ("press loadLevel", "press DiveLeftBelowAnim");
		Animator keeper = Keeper.GetComponent<Animator> ();
		// This first press comes right after loading and is ignored, so DiveBelow stays 0.
		Assert.Equal (0, keeper.GetInteger ("DiveBelow"));
		Run ("wait 3", "press DiveLeftBelowAnim", "wait 0.4");
		Assert.Equal (12, keeper.GetInteger ("DiveBelow"));
		Run ("wait 0.2");
		Assert.Equal (10, keeper.GetInteger ("DiveBelow"));
		float x = Keeper.transform.position.x;
		Run ("press DiveRightAboveAnim", "wait 0.6");
		// A second dive 0.6 seconds after the first falls inside the cooldown, so the keeper does
		// not move.
		Assert.Equal (x, Keeper.transform.position.x);
		Run ("wait 2.5", "press DiveRightAboveAnim", "wait 0.4");
		Assert.Equal (2, keeper.GetInteger ("GoalKeeperState"));
		Assert.True (Keeper.transform.position.x < x - 15);
		Run ("wait 0.2", "key DownArrow", "wait 0.34");
		Assert.Equal (4, keeper.GetInteger ("GoalKeeperState"));
		Run ("wait 0.08");
		Assert.Equal (0, keeper.GetInteger ("GoalKeeperState"));
	}

	[Fact]
	public void Escape_closes_pause_then_instructions_then_pauses_play_then_asks_to_quit_then_leaves_high_scores () {
		Run ("press loadLevel", "press Arcade", "press Ibutton", "key Escape");
		// With instructions open, Escape only closes them; the next Escape pauses and the third
		// resumes Arcade play.
		Assert.False (Shown ("instructions") || Shown ("pausePanel"));
		Run ("key Escape");
		Assert.True (Shown ("pausePanel"));
		Run ("key Escape");
		Assert.False (Shown ("pausePanel"));
		Assert.True (GUI_Manager.instance.arcade);
		Run ("press GotoMainPanel", "key Escape");
		Assert.True (Shown ("Quit"));
		Run ("press noButton", "press highScore", "key Escape");
		Assert.True (Shown ("MainMenu") && !Shown ("HighScore") && !Shown ("Quit"));
	}
}

using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Starts the game as the start program does, from cleared PlayerPrefs and a fixed seed, and drives it
// with the program's commands and the frame loop.
public abstract class Play {
	protected readonly StringWriter output = new StringWriter (), log = new StringWriter ();

	protected Play () {
		Console.SetOut (output);
		Console.SetError (log);
		PlayerPrefs.DeleteAll ();
		UnityEngine.Random.InitState (3);
		Program.Open ();
	}

	protected static void Run (params string[] commands) {
		foreach (string command in commands) {
			Program.Run (command);
		}
	}

	protected static GameObject Find (string name) {
		return SceneManager.objects.Find (o => o.name == name);
	}

	protected static bool Shown (string name) {
		return Find (name).activeInHierarchy;
	}

	protected static string Text (string name) {
		return Find (name).GetComponent<Text> ().text;
	}

	protected static Rigidbody Ball { get { return GetMouseAxis.instance.rb; } }
	protected static GameObject Keeper { get { return GameObject.FindGameObjectWithTag ("OpponentPlayer"); } }
	protected static BallCollisionWithCourt Court { get { return BallCollisionWithCourt.instance; } }

	protected static int Count (StringWriter writer, string text) {
		return writer.ToString ().Split (text).Length - 1;
	}

	// Runs frames until the condition holds or the time is up; says whether it holds.
	protected static bool Until (Func<bool> condition, float seconds) {
		for (int frame = 0; frame < seconds / 0.02f && !condition (); frame++) {
			Loop.Frame ();
		}
		return condition ();
	}

	// Runs frames until the ball, once no longer flying from an earlier kick, is kicked.
	protected static Rigidbody Kick () {
		Until (() => Ball.velocity.z <= 0, 4);
		Assert.True (Until (() => Ball.velocity.z > 0, 8), "no kick");
		return Ball;
	}

	// After the next kick, puts the ball just in front of the goal, flying straight at (x, y).
	protected static void Aim (float x, float y) {
		Kick ().transform.position = new Vector3 (x, y, 228);
		Ball.velocity = new Vector3 (0, 0, 100);
	}
}

// The start program: it does the Unity player's part for the scripts in src/. It registers the scenes
// (Scenes.cs), loads "MainScreen", then runs the commands typed one a line:
//   press NAME      a click of the button wired to the public method NAME of a script in the scene,
//                   in one frame
//   key NAME        that key pressed in one frame and let go in the next (Escape, LeftArrow, Space ...)
//   wait SECONDS    runs the frames of that much game time, 0.02 s a frame
//   show            prints the scene, its active objects, the shown texts, the ball and the keeper
// It ends at the end of its input or when the game quits.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {

	static void Main () {
		Open ();
		string line;
		while (Application.isPlaying && (line = Console.ReadLine ()) != null) {
			Run (line);
		}
	}

	public static void Open () {
		Scenes.Add ();
		Time.timeScale = 1;
		Application.isPlaying = true;
		SceneManager.LoadScene ("MainScreen");
	}

	public static void Run (string line) {
		string[] words = line.Trim ().Split (' ', 2);
		string argument = words.Length > 1 ? words[1].Trim () : "";
		KeyCode key;
		float seconds;
		if (words[0] == "press") {
			Press (argument);
		} else if (words[0] == "key" && Enum.TryParse (argument, out key)) {
			Input.Tap (key);
			Loop.Frame ();
			Loop.Frame ();
		} else if (words[0] == "wait" && float.TryParse (argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			for (int frame = 0; frame < Math.Round (seconds / 0.02f) && Application.isPlaying; frame++) {
				Loop.Frame ();
			}
		} else if (words[0] == "show") {
			Show ();
		} else if (words[0] != "") {
			Console.WriteLine ("commands: press NAME, key NAME, wait SECONDS, show");
		}
	}

	static void Press (string name) {
		foreach (GameObject o in SceneManager.objects.ToArray ()) {
			foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour> ()) {
				MethodInfo method = script.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes);
				if (method != null && method.DeclaringType == script.GetType ()) {
					try {
						method.Invoke (script, null);
					} catch (TargetInvocationException e) {
						UnityEngine.Debug.Log (e.InnerException);
					}
					Loop.Frame ();
					return;
				}
			}
		}
		Console.WriteLine ("no button calls " + name);
	}

	static void Show () {
		GameObject[] shown = SceneManager.objects.Where (o => o.activeInHierarchy).ToArray ();
		Console.WriteLine ("scene " + SceneManager.loadedScene);
		Console.WriteLine ("objects " + string.Join (", ", shown.Select (o => o.name)));
		foreach (GameObject o in shown) {
			Text text = o.GetComponent<Text> ();
			if (text != null && text.enabled) {
				Console.WriteLine (o.name + ": " + text.text);
			}
		}
		Where ("ball", "ball");
		Where ("keeper", "OpponentPlayer");
	}

	static void Where (string what, string tag) {
		GameObject o = GameObject.FindGameObjectWithTag (tag);
		if (o != null) {
			Console.WriteLine (what + " at " + o.transform.position);
		}
	}
}

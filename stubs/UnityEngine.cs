// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI), which is not rebuilt here: only the
// members that the scripts in src/, the scene builder in example/ and the frame loop (Loop.cs) use.
// Nothing is drawn and no sound is played: objects, texts and sources keep their state, and what is
// played or logged is written to standard error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public class Object {
		public string name;
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		internal bool awake, started;

		public void Invoke (string methodName, float time) {
			Loop.Later (this, methodName, Time.time + time);
		}

		// Calls a message such as Update by name, private ones too; a script's exception is logged and
		// the loop goes on, as in Unity.
		internal void Call (string methodName, params object[] args) {
			MethodInfo method;
			if (!methods.TryGetValue ((GetType (), methodName), out method)) {
				method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(GetType (), methodName)] = method;
			}
			if (method == null) {
				return;
			}
			try {
				method.Invoke (this, method.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			SceneManager.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			if (value == active) {
				return;
			}
			active = value;
			if (Loop.building) {
				return;
			}
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour> ()) {
				if (value) {
					Loop.Wake (script);
				} else {
					script.Call ("OnDisable");
				}
			}
		}

		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour> ()) {
				script.Call (methodName, value);
			}
		}

		/// <summary>
		/// The new component gets no Awake or OnEnable here, unlike Unity, which calls them at once
		/// on an active object. In this stub they come only from LoadScene or SetActive.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : Component {
			return components.OfType<T> ().ToArray ();
		}

		public static GameObject Find (string name) {
			return SceneManager.objects.Find (o => o.activeInHierarchy && o.name == name);
		}

		/// <summary>
		/// A tag that was never defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			return SceneManager.objects.Find (o => o.activeInHierarchy && o.tag == tag);
		}
	}

	public class Transform : Component {
		/// <summary>
		/// The position is world space and is not tied to the parent, so moving a parent leaves its
		/// children where they are, unlike Unity.
		/// </summary>
		public Vector3 position, localEulerAngles;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Transform parent;
		public Vector3 forward = new Vector3 (0, 0, 1);

		/// <summary>
		/// Only the forward vector changes and localEulerAngles is left as it was, whereas Unity's
		/// LookAt rotates the whole transform.
		/// </summary>
		public void LookAt (Transform target) {
			Vector3 toTarget = target.position - position;
			if (toTarget.magnitude > 0) {
				forward = toTarget.normalized;
			}
		}

		// Moves along the object's own axes: x to its right, y up, z where it faces.
		public void Translate (Vector3 translation) {
			Vector3 right = Vector3.Cross (new Vector3 (0, 1, 0), forward).normalized;
			Vector3 up = Vector3.Cross (forward, right);
			position += right * translation.x + up * translation.y + forward * translation.z;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		internal float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude > 1e-5f ? this / magnitude : zero; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Mathf.Clamp (t, 0, 1);
		}

		internal static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) {
			if (value < min) {
				value = min;
			} else if (value > max) {
				value = max;
			}
			return value;
		}

		public static float Abs (float f) {
			return Math.Abs (f);
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static void InitState (int seed) {
			random = new System.Random (seed);
		}

		public static float Range (float min, float max) {
			return min + (float)random.NextDouble () * (max - min);
		}
	}

	public static class Time {
		internal const float step = 0.02f;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public enum KeyCode { Space, Escape, LeftArrow, RightArrow, DownArrow, Keypad1, Keypad2, Keypad4, Keypad6 }

	public static class Input {
		static HashSet<KeyCode> tapped = new HashSet<KeyCode> (), down = new HashSet<KeyCode> (), up = new HashSet<KeyCode> ();

		// The host taps a key: it is down in the next frame and up in the one after.
		public static void Tap (KeyCode key) {
			tapped.Add (key);
		}

		internal static void NextFrame () {
			up = down;
			down = tapped;
			tapped = new HashSet<KeyCode> ();
		}

		public static bool GetKeyDown (KeyCode key) {
			return down.Contains (key);
		}

		public static bool GetKeyUp (KeyCode key) {
			return up.Contains (key);
		}

		public static bool GetButtonUp (string buttonName) {
			return buttonName == "Jump" && GetKeyUp (KeyCode.Space);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine (message);
		}
	}

	// Kept in the file playerprefs.txt in the working folder, one key and value a line, written at each
	// change, so high scores are still there when the program is started again.
	public static class PlayerPrefs {
		const string file = "playerprefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values () {
			if (values == null) {
				values = new Dictionary<string, string> ();
				if (File.Exists (file)) {
					foreach (string line in File.ReadAllLines (file)) {
						string[] pair = line.Split ('\t');
						values[pair[0]] = pair[1];
					}
				}
			}
			return values;
		}

		static void Set (string key, IFormattable value) {
			Values ()[key] = value.ToString (null, CultureInfo.InvariantCulture);
			File.WriteAllLines (file, values.Select (pair => pair.Key + "\t" + pair.Value));
		}

		public static int GetInt (string key) {
			string value;
			int number;
			return Values ().TryGetValue (key, out value) && int.TryParse (value, out number) ? number : 0;
		}

		public static void SetInt (string key, int value) {
			Set (key, value);
		}

		public static void SetFloat (string key, float value) {
			Set (key, value);
		}

		public static void DeleteAll () {
			values = new Dictionary<string, string> ();
			File.Delete (file);
		}
	}

	public static class Application {
		// The host sets it when the game starts; Quit ends it.
		public static bool isPlaying { get; set; }

		public static void LoadLevel (string name) {
			SceneManager.LoadScene (name);
		}

		public static void Quit () {
			Console.WriteLine ("quit");
			isPlaying = false;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("open " + url);
		}
	}

	public static class Screen {
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public class Animator : Behaviour {
		Dictionary<string, int> integers = new Dictionary<string, int> ();

		public void SetInteger (string name, int value) {
			integers[name] = value;
		}

		public int GetInteger (string name) {
			int value;
			integers.TryGetValue (name, out value);
			return value;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool mute;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop is called, unlike Unity, where it turns false once a
		/// non-looping clip ends.
		/// </summary>
		public void Play () {
			isPlaying = true;
			Played (clip, volume);
		}

		public void PlayOneShot (AudioClip clip, float volumeScale) {
			Played (clip, volume * volumeScale);
		}

		public void Stop () {
			isPlaying = false;
		}

		void Played (AudioClip played, float loudness) {
			Debug.Log ("sound " + played.name + (mute ? " muted" : " at " + loudness.ToString (CultureInfo.InvariantCulture)));
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		/// <summary>
		/// The attribute does nothing here, whereas Unity adds the required component when the
		/// script is added.
		/// </summary>
		public RequireComponent (Type requiredComponent) {
		}
	}

	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component {
		public float mass = 1, drag, angularDrag = 0.05f;
		public Vector3 velocity;
		public bool isKinematic, useGravity = true;
		internal Vector3 force;

		public void AddForce (Vector3 force, ForceMode mode = ForceMode.Force) {
			if (mode == ForceMode.Impulse) {
				velocity += force / mass;
			} else {
				this.force += force;
			}
		}

		public void AddForce (float x, float y, float z) {
			AddForce (new Vector3 (x, y, z));
		}
	}

	// A box of the given size around the object's position.
	public class Collider : Component {
		public Vector3 size = new Vector3 (1, 1, 1);
		public bool isTrigger;
	}

	public class Collision {
		public GameObject gameObject { get; private set; }

		internal Collision (GameObject gameObject) {
			this.gameObject = gameObject;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	public class Button : Behaviour {
	}
}

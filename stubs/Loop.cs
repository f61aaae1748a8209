// Stand-in for the Unity player's frame loop, its physics and its scene loading
// (UnityEngine.SceneManagement), which are not rebuilt here. One call of Loop.Frame is one frame of
// 0.02 s of scaled time. Physics is plain: boxes without rotation, gravity, drag, forces, and a body
// that newly overlaps a box gets OnTriggerEnter, or OnCollisionEnter and stops.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public static class Loop {
		internal static bool building;
		static List<(MonoBehaviour script, string method, float time)> invokes = new List<(MonoBehaviour, string, float)> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		internal static void Clear () {
			invokes.Clear ();
			touching.Clear ();
		}

		internal static void Later (MonoBehaviour script, string method, float time) {
			invokes.Add ((script, method, time));
		}

		internal static void Wake (MonoBehaviour script) {
			if (!script.awake) {
				script.awake = true;
				script.Call ("Awake");
			}
			script.Call ("OnEnable");
		}

		static List<MonoBehaviour> Live () {
			List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
			foreach (GameObject o in SceneManager.objects.ToArray ()) {
				if (o.activeInHierarchy) {
					scripts.AddRange (Array.FindAll (o.GetComponents<MonoBehaviour> (), script => script.enabled));
				}
			}
			return scripts;
		}

		static void Each (string method) {
			foreach (MonoBehaviour script in Live ()) {
				if (script.started && script.gameObject.activeInHierarchy) {
					script.Call (method);
				}
			}
		}

		public static void Frame () {
			Input.NextFrame ();
			Time.deltaTime = Time.step * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour script in Live ()) {
				if (!script.started) {
					script.started = true;
					script.Call ("Start");
				}
			}
			if (Time.deltaTime > 0) {
				Each ("FixedUpdate");
				Physics (Time.deltaTime);
			}
			Each ("Update");
			foreach (var due in invokes.FindAll (i => i.time <= Time.time)) {
				invokes.Remove (due);
				due.script.Call (due.method);
			}
			Each ("LateUpdate");
		}

		static void Physics (float dt) {
			List<Collider> boxes = new List<Collider> ();
			foreach (GameObject o in SceneManager.objects) {
				Collider box = o.GetComponent<Collider> ();
				if (o.activeInHierarchy && box != null) {
					boxes.Add (box);
				}
			}
			foreach (GameObject o in SceneManager.objects.ToArray ()) {
				Rigidbody body = o.GetComponent<Rigidbody> ();
				Collider own = o.GetComponent<Collider> ();
				if (body == null || body.isKinematic || !o.activeInHierarchy) {
					continue;
				}
				Vector3 gravity = new Vector3 (0, body.useGravity ? -9.81f : 0, 0);
				body.velocity = (body.velocity + (gravity + body.force / body.mass) * dt) * Math.Max (0, 1 - body.drag * dt);
				body.force = Vector3.zero;
				// The move goes in pieces of at most one unit, so a fast ball passes through no thin box.
				Vector3 move = body.velocity * dt;
				int pieces = 1 + (int)move.magnitude;
				for (int i = 0; i < pieces; i++) {
					o.transform.position += move / pieces;
					if (own != null && Touch (own, body, boxes)) {
						break;
					}
				}
			}
		}

		// Sends the enter messages for the boxes the body newly overlaps; true when it hit a solid one.
		static bool Touch (Collider own, Rigidbody body, List<Collider> boxes) {
			bool stopped = false;
			foreach (Collider other in boxes) {
				if (other == own) {
					continue;
				}
				if (!Overlap (own, other)) {
					touching.Remove ((own, other));
				} else if (touching.Add ((own, other))) {
					if (own.isTrigger || other.isTrigger) {
						own.gameObject.SendMessage ("OnTriggerEnter", other);
						other.gameObject.SendMessage ("OnTriggerEnter", own);
					} else {
						own.gameObject.SendMessage ("OnCollisionEnter", new Collision (other.gameObject));
						other.gameObject.SendMessage ("OnCollisionEnter", new Collision (own.gameObject));
						body.velocity = Vector3.zero;
						stopped = true;
					}
				}
			}
			return stopped;
		}

		static bool Overlap (Collider a, Collider b) {
			Vector3 gap = a.transform.position - b.transform.position;
			return Math.Abs (gap.x) * 2 < a.size.x + b.size.x && Math.Abs (gap.y) * 2 < a.size.y + b.size.y
				&& Math.Abs (gap.z) * 2 < a.size.z + b.size.z;
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		static Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static string loadedScene { get; private set; }

		// The host registers the code that builds each scene, as the editor would have laid it out.
		public static void AddScene (string sceneName, Action build) {
			builders[sceneName] = build;
		}

		// Drops the loaded scene's objects and builds the named one; Awake and OnEnable run only once
		// every field is set.
		public static void LoadScene (string sceneName) {
			objects.Clear ();
			Loop.Clear ();
			loadedScene = sceneName;
			Loop.building = true;
			builders[sceneName] ();
			Loop.building = false;
			foreach (GameObject o in objects.ToArray ()) {
				if (o.activeInHierarchy) {
					Array.ForEach (o.GetComponents<MonoBehaviour> (), Loop.Wake);
				}
			}
		}
	}
}

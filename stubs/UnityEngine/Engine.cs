// A stand-in for the Unity engine, written for this project's scripts: the frame loop, its clocks and
// inputs, and the scene, UI and event-system types they name. Not Unity's code: no rendering, no audio
// and no physics solver, only what the scripts and the host use. Engine is the host's side of it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		// The scene builders the host registers, by scene name.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<GameObject> destroyed = new List<GameObject> ();
		internal static readonly List<Timer> timers = new List<Timer> ();
		internal static double now;
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)> ();

		// An InvokeRepeating (method) or a coroutine (routine), due at Time.time due.
		internal class Timer {
			public MonoBehaviour owner;
			public double due;
			public string method;
			public float rate;
			public IEnumerator routine;
		}

		// The key reads true in Input.GetKeyDown during the next frame only.
		public static void Press (string key) {
			Input.down = key;
		}

		public static void RunFrame () {
			now += Time.deltaTime;
			List<MonoBehaviour> waking;
			while ((waking = Live (false)).Count > 0) {
				waking.ForEach (b => Send (b, "Awake"));
				foreach (MonoBehaviour b in waking) {
					started.Add (b);
					Send (b, "Start");
				}
			}
			if (Time.timeScale > 0) {
				Live (true).ForEach (b => Send (b, "FixedUpdate"));
				Step ();
			}
			Live (true).ForEach (b => Send (b, "Update"));
			foreach (Timer t in timers.ToArray ()) {
				if (t.owner.gameObject.removed) {
					timers.Remove (t);
				} else if (t.due <= now + 0.001) {
					if (t.routine != null) {
						timers.Remove (t);
						Resume (t);
					} else {
						Send (t.owner, t.method);
						t.due += t.rate;
					}
				}
			}
			destroyed.ForEach (Remove);
			destroyed.Clear ();
			Input.down = null;
		}

		// Runs the coroutine to its next yield and keeps it until then.
		internal static void Resume (Timer t) {
			if (t.routine.MoveNext ()) {
				t.due = now + (t.routine.Current is WaitForSeconds w ? w.seconds : 0);
				timers.Add (t);
			}
		}

		// The behaviours on active objects that have (or have not) had Awake and Start.
		static List<MonoBehaviour> Live (bool awake) {
			List<MonoBehaviour> found = new List<MonoBehaviour> (Object.FindObjectsOfType<MonoBehaviour> ());
			found.RemoveAll (b => started.Contains (b) != awake);
			return found;
		}

		static void Send (MonoBehaviour b, string message, params object[] args) {
			MethodInfo m = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				m.Invoke (b, m.GetParameters ().Length == 0 ? null : args);
			}
		}

		// Moves the bodies, then tells each collider of the overlaps that begin, last and end.
		static void Step () {
			foreach (Rigidbody2D rb in Object.FindObjectsOfType<Rigidbody2D> ()) {
				rb.transform.position += (Vector3)rb.velocity * Time.deltaTime;
			}
			BoxCollider2D[] all = Object.FindObjectsOfType<BoxCollider2D> ();
			HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < all.Length; i++) {
				for (int j = i + 1; j < all.Length; j++) {
					if (Root (all [i]) != Root (all [j]) && Overlap (all [i], all [j])) {
						touching.Add ((all [i], all [j]));
						Touch (all [i], all [j], contacts.Contains ((all [i], all [j])) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
					}
				}
			}
			foreach ((Collider2D a, Collider2D b) in contacts) {
				if (!touching.Contains ((a, b))) {
					Touch (a, b, "OnTriggerExit2D");
				}
			}
			contacts = touching;
		}

		static bool Overlap (BoxCollider2D a, BoxCollider2D b) {
			Vector3 d = a.transform.position - b.transform.position;
			return Math.Abs (d.x) < (a.size.x + b.size.x) / 2 && Math.Abs (d.y) < (a.size.y + b.size.y) / 2;
		}

		static Transform Root (Component c) {
			Transform t = c.transform;
			while (t.parent != null) {
				t = t.parent;
			}
			return t;
		}

		// The message goes to each collider's object and, where that is a child, to its root too.
		static void Touch (Collider2D a, Collider2D b, string message) {
			foreach ((Collider2D self, Collider2D other) in new[] { (a, b), (b, a) }) {
				GameObject[] targets = { self.gameObject, Root (self).gameObject };
				for (int i = 0; i < (targets [0] == targets [1] ? 1 : 2); i++) {
					if (targets [i].activeInHierarchy) {
						targets [i].components.FindAll (c => c is MonoBehaviour).ForEach (c => Send ((MonoBehaviour)c, message, other));
					}
				}
			}
		}

		static void Remove (GameObject g) {
			g.removed = true;
			objects.Remove (g);
			foreach (GameObject child in objects.FindAll (o => o.transform.parent == g.transform)) {
				Remove (child);
			}
			g.components.ForEach (c => started.Remove (c as MonoBehaviour));
		}

		// Destroys every object and builds the scene registered under the name.
		internal static void Load (string name) {
			if (!scenes.TryGetValue (name, out Action build)) {
				Debug.Log ("Scene '" + name + "' couldn't be loaded: no scene of that name is registered.");
				return;
			}
			objects.ForEach (g => g.removed = true);
			objects.Clear ();
			destroyed.Clear ();
			timers.Clear ();
			started.Clear ();
			contacts.Clear ();
			build ();
		}
	}

	// A frame is 0.02 s of game time, scaled by timeScale.
	public static class Time {
		public static float timeScale = 1;

		public static float deltaTime { get { return 0.02f * timeScale; } }

		public static float time { get { return (float)Engine.now; } }
	}

	public static class Input {
		public static Vector3 mousePosition = new Vector3 (512, 0, 0);
		internal static string down;

		public static bool GetKeyDown (string name) {
			return name == down;
		}
	}

	public static class Screen {
		public static int width { get { return 1024; } }
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Application {
		public static event Action quitting;

		public static void Quit () {
			quitting?.Invoke ();
		}
	}

	public static class AudioListener {
		public static bool pause;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene (string sceneName) {
			Engine.Load (sceneName);
		}
	}
}

namespace UnityEngine.UI {
	// A label: the text shows where its own object's transform is.
	public class Text : Component {
		public string text = "";
	}
}

namespace UnityEngine.EventSystems {
	public class EventSystem : MonoBehaviour {
	}
}

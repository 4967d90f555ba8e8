// A stand-in for the Unity engine, written for this project's scripts: objects, components and the
// scripts' base class, under Unity's names. Not Unity's code; only what the scripts and the host use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		// Copies the object with its children and components; a reference to a part of the original
		// points at the same part of the copy. The copy is active.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy = Copy ((GameObject)original, map);
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (!(pair.Key is Component)) {
					continue;
				}
				for (Type t = pair.Key.GetType (); t != null; t = t.BaseType) {
					// Every instance field is copied here, private ones included; Unity's
					// Instantiate copies only serialized fields.
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = f.GetValue (pair.Key);
						if (value is Object part && map.ContainsKey (part)) {
							value = map [part];
						}
						if (value is Dictionary<string, bool> flags) {
							value = new Dictionary<string, bool> (flags);
						}
						f.SetValue (pair.Value, value);
					}
				}
			}
			copy.name = original.name + "(Clone)";
			// Unity keeps the original's active state, so an inactive original gives an inactive
			// clone; this stub always activates the clone.
			copy.SetActive (true);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy (GameObject original, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject (original.name);
			copy.tag = original.tag;
			copy.SetActive (original.activeSelf);
			map [original] = copy;
			foreach (Component c in original.components) {
				map [c] = c is Transform ? copy.transform : copy.Add (c.GetType ());
			}
			foreach (GameObject child in Engine.objects.ToArray ()) {
				if (child.transform.parent == original.transform) {
					Copy (child, map);
				}
			}
			return copy;
		}

		// The object goes, with its children, at the end of the frame.
		public static void Destroy (Object obj) {
			// Only a GameObject is accepted here, the cast failing on a component; Unity's Destroy
			// also removes a single component.
			Engine.destroyed.Add ((GameObject)obj);
		}

		public static T[] FindObjectsOfType<T> () where T : Object {
			List<T> found = new List<T> ();
			foreach (GameObject g in Engine.objects) {
				if (g.activeInHierarchy) {
					foreach (Component c in g.components) {
						if (c is T t) {
							found.Add (t);
						}
					}
				}
			}
			return found.ToArray ();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();
		internal bool removed;

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = (Transform)Add (typeof (Transform));
			Engine.objects.Add (this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get; private set; }

		public bool activeInHierarchy {
			get { return !removed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component {
			return (T)Add (typeof (T));
		}

		internal Component Add (Type type) {
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			foreach (Component c in components) {
				if (c is T t) {
					return t;
				}
			}
			return default (T);
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			// Any tag string is matched here; Unity throws for a tag not defined in the project.
			return Engine.objects.FindAll (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	// A child keeps an offset from its parent; the rotation is the object's own.
	public class Transform : Component {
		Transform parentTransform;
		Vector3 offset;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent { get { return parentTransform; } }

		public Vector3 position {
			get { return parent == null ? offset : parent.position + offset; }
			set { offset = parent == null ? value : value - parent.position; }
		}

		public void SetParent (Transform p) {
			Vector3 keep = position;
			parentTransform = p;
			position = keep;
		}

		// Turns by eulers.z about z, eulers.x about x, then eulers.y about y, in local space.
		public void Rotate (Vector3 eulers) {
			rotation = rotation * Quaternion.AngleAxis (eulers.y, Vector3.up) * Quaternion.AngleAxis (eulers.x, Vector3.right) * Quaternion.AngleAxis (eulers.z, Vector3.forward);
		}
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume (new Engine.Timer { owner = this, routine = routine });
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.timers.Add (new Engine.Timer { owner = this, method = methodName, due = Engine.now + time, rate = repeatRate });
		}

		public void CancelInvoke (string methodName) {
			Engine.timers.RemoveAll (t => t.owner == this && t.method == methodName);
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class Collider2D : Component {
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 (1, 1);
	}

	public class Animator : Component {
		Dictionary<string, bool> flags = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			flags [name] = value;
		}

		public bool GetBool (string name) {
			return flags.TryGetValue (name, out bool value) && value;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}

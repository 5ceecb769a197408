// A plain stand-in for the game engine: objects, their scripts and messages, coroutines and the
// frame loop. It is not the engine; it does what the scripts and the example host call, no more.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;
		public static implicit operator bool (Object o) => o is not null && !o.destroyed;
		// Removed at the end of the frame once t seconds of game time have passed.
		public static void Destroy (Object obj, float t = 0) { if (obj is GameObject g) Engine.doomed.Add((g, Time.time + t)); }
		public static void DestroyImmediate (Object obj) { if (obj is GameObject g) Engine.Remove(g); }
		/// <summary>
		/// This does nothing here, while Unity keeps the object when a new scene loads.
		/// </summary>
		public static void DontDestroyOnLoad (Object obj) {}
		public static Object Instantiate (Object original) {
			Transform t = Engine.Of(original).transform;
			return Instantiate(original, t.position, t.rotation);
		}
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) => Engine.Copy(original, position, rotation);
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public bool active => activeSelf;
		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Transform transform { get; }
		internal List<Component> components = new List<Component>();
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public void SetActive (bool value) { if (value != activeSelf) Engine.Change(this, () => activeSelf = value); }
		public T GetComponent<T> () where T : class => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T> () where T : Component => (T)Engine.Add(this, typeof(T));
		public void SendMessage (string method, object value = null) {
			bool heard = false;
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
				heard |= Engine.Call(m, method, value);
			if (!heard)
				Debug.Log("SendMessage " + method + " has no receiver!");
		}
		/// <summary>
		/// Only a plain name is matched here, while Unity's Find also takes a path with slashes.
		/// </summary>
		public static GameObject Find (string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		public static GameObject FindWithTag (string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T> () where T : class => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component {
		internal int born;
		internal bool awoken, started;
		public void StartCoroutine (IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, it = routine });
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation = Quaternion.identity;
		// Keeps its place in the world.
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				Engine.Change(gameObject, () => Attach(value));
				position = p;
				rotation = r;
			}
		}
		internal void Attach (Transform t) {
			parentTransform?.children.Remove(this);
			parentTransform = t;
			t?.children.Add(this);
		}
		public int childCount => children.Count;
		public Transform GetChild (int i) => children[i];
		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : parent.rotation.inverse * (value - parent.position);
		}
		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : parent.rotation.inverse * value;
		}
		public Vector3 forward => rotation * new Vector3(0, 0, 1);
		public Vector3 up => rotation * Vector3.up;
		public Vector3 right => rotation * new Vector3(1, 0, 0);
		public void LookAt (Transform target) => rotation = Quaternion.LookRotation(target.position - position);
		public void Rotate (Vector3 euler) => localRotation = localRotation * Quaternion.Euler(euler);
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	// The host's part: it plays one frame at a time and resets the whole world between tests.
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly List<(GameObject g, float t)> doomed = new List<(GameObject, float)>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frameCount;
		static double fixedTime;

		internal class Routine {
			internal MonoBehaviour owner;
			internal IEnumerator it;
			internal int frame;
			internal float until;
		}

		public static void Frame () {
			frameCount++;
			Input.Next();
			Time.deltaTime = Time.timeScale / 60;
			Time.time += Time.deltaTime;
			for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime) {
				Each("FixedUpdate");
				Physics.Step();
			}
			Each("Update");
			foreach (Routine r in routines.ToList())
				if (frameCount > r.frame && Time.time >= r.until)
					Resume(r);
			Each("OnGUI");
			foreach (var d in doomed.ToList())
				if (d.t <= Time.time) {
					doomed.Remove(d);
					Remove(d.g);
				}
			Application.Loaded();
		}

		public static void Reset () {
			foreach (GameObject g in objects)
				g.destroyed = true;
			objects.Clear();
			scripts.Clear();
			doomed.Clear();
			routines.Clear();
			frameCount = 0;
			fixedTime = Time.time = 0;
			Time.timeScale = 1;
			Input.Reset();
			PlayerPrefs.DeleteAll();
			Application.Reset();
			Physics.touching.Clear();
			IAPC.Android.Core.IAPCross.instance = null;
			AdMediator.interstitials = 0;
			GoogleAnalytics.Instance.events.Clear();
		}

		// Scripts made during a frame start in the next one; the rest run in the order they were made.
		static void Each (string message) {
			foreach (MonoBehaviour m in scripts.ToList())
				if (m.gameObject.activeInHierarchy && m.born < frameCount) {
					if (!m.started) {
						m.started = true;
						Call(m, "Start");
					}
					Call(m, message);
				}
		}

		internal static bool Call (MonoBehaviour m, string name, object arg = null) {
			if (!methods.TryGetValue((m.GetType(), name), out MethodInfo f))
				methods[(m.GetType(), name)] = f = m.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == name);
			if (f == null)
				return false;
			try {
				f.Invoke(m, f.GetParameters().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException);
			}
			return true;
		}

		// Runs a coroutine up to its next yield and says when it goes on; it ends with its object.
		internal static void Resume (Routine r) {
			routines.Remove(r);
			if (!r.owner.gameObject.activeInHierarchy || !r.it.MoveNext())
				return;
			r.frame = frameCount;
			r.until = r.it.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			routines.Add(r);
		}

		internal static Component Add (GameObject g, Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = g;
			g.components.Add(c);
			if (c is MonoBehaviour m) {
				m.born = frameCount;
				scripts.Add(m);
				if (g.activeInHierarchy)
					Enable(m, true);
			}
			return c;
		}

		// Awake runs the first time a script's object is active in the hierarchy; OnEnable and
		// OnDisable each time that changes.
		internal static void Change (GameObject g, Action change) {
			List<GameObject> tree = Tree(g).ToList();
			List<bool> was = tree.Select(o => o.activeInHierarchy).ToList();
			change();
			for (int i = 0; i < tree.Count; i++)
				if (was[i] != tree[i].activeInHierarchy)
					foreach (MonoBehaviour m in tree[i].components.OfType<MonoBehaviour>().ToList())
						Enable(m, !was[i]);
		}

		static void Enable (MonoBehaviour m, bool on) {
			if (on && !m.awoken) {
				m.awoken = true;
				Call(m, "Awake");
			}
			Call(m, on ? "OnEnable" : "OnDisable");
			if (!on)
				routines.RemoveAll(r => r.owner == m);
		}

		static IEnumerable<GameObject> Tree (GameObject g) => new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

		internal static GameObject Of (Object o) => o as GameObject ?? ((Component)o).gameObject;

		internal static void Remove (GameObject g) {
			if (!g)
				return;
			Change(g, () => {
				foreach (GameObject o in Tree(g))
					o.destroyed = true;
			});
			foreach (GameObject o in Tree(g))
				o.components.ForEach(c => c.destroyed = true);
			g.transform.Attach(null);
			objects.RemoveAll(o => o.destroyed);
			scripts.RemoveAll(m => m.destroyed);
		}

		// Copies an object with its children and components; what points inside the original points
		// inside the copy, which stands at the top of the world and wakes as new.
		internal static Object Copy (Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object>();
			GameObject root = Clone(Of(original), null, map);
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform))
					for (Type t = c.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							f.SetValue(pair.Value, Map(f.GetValue(c), map));
			root.transform.position = position;
			root.transform.rotation = rotation;
			// The copy is always made active here, while Unity gives a clone the original's own
			// active state, so an inactive prefab yields an inactive clone there.
			root.SetActive(true);
			return map[original];
		}

		static GameObject Clone (GameObject g, Transform parent, Dictionary<Object, Object> map) {
			var copy = new GameObject(parent == null ? g.name + "(Clone)" : g.name) { tag = g.tag, activeSelf = parent != null && g.activeSelf };
			copy.transform.Attach(parent);
			copy.transform.localPosition = g.transform.localPosition;
			copy.transform.localRotation = g.transform.localRotation;
			copy.transform.localScale = g.transform.localScale;
			map[g] = copy;
			map[g.transform] = copy.transform;
			foreach (Component c in g.components.Skip(1))
				map[c] = Add(copy, c.GetType());
			foreach (Transform child in g.transform.children)
				Clone(child.gameObject, copy.transform, map);
			return copy;
		}

		static object Map (object value, Dictionary<Object, Object> map) {
			if (value is Object o && map.TryGetValue(o, out Object c))
				return c;
			if (value is Object[] a) {
				var b = (Object[])a.Clone();
				for (int i = 0; i < a.Length; i++)
					b[i] = (Object)Map(a[i], map);
				return b;
			}
			return value;
		}
	}
}

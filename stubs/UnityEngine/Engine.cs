// Stand-in for the Unity engine: the host's side of it. The program that plays the game (example/)
// registers its scenes and layers, runs frames, holds keys, clicks, and reads what was drawn and heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static readonly List<string> layers = new List<string> ();
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static readonly List<string> drawn = new List<string> ();
		public static readonly List<string> sounds = new List<string> ();
		public static Vector2? click;
		public static GameObject hovered;
		/// <summary>The game time that each frame takes; the host may change it to run at another frame rate.</summary>
		public static float frameTime = 0.02f;
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode> (), down = new HashSet<KeyCode> ();
		internal static bool clickUsed;
		internal static string loaded = "", requested;
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> (), pending = new List<MonoBehaviour> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>> ();
		static int frame, building;
		static double time;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
			public double time;
		}

		public static void Hold (KeyCode key) {
			if (held.Add (key))
				down.Add (key);
		}

		public static void Release (KeyCode key) {
			held.Remove (key);
		}

		/// <summary>Destroys every object, kept ones too, and forgets scenes, layers, input, time and PlayerPrefs.</summary>
		public static void Reset () {
			foreach (GameObject o in objects.ToList ())
				DestroyNow (o);
			foreach (IList list in new IList[] { behaviours, pending, routines, doomed, drawn, sounds, layers })
				list.Clear ();
			scenes.Clear ();
			held.Clear ();
			down.Clear ();
			PlayerPrefs.Clear ();
			click = null;
			hovered = null;
			loaded = "";
			requested = null;
			frame = building = 0;
			time = 0;
			frameTime = 0.02f;
		}

		/// <summary>Destroys all that DontDestroyOnLoad does not keep, or all when fresh, and builds the named scene.</summary>
		public static void LoadScene (string name, bool fresh = false) {
			if (!scenes.TryGetValue (name, out Action build)) {
				Debug.LogError ("Scene '" + name + "' is not registered");
				return;
			}
			foreach (GameObject o in objects.Where (o => fresh || !Root (o).kept).ToList ())
				DestroyNow (o);
			loaded = name;
			Pause ();
			build ();
			Resume ();
		}

		/// <summary>Takes a built object out of the scene, as a prefab that Instantiate copies.</summary>
		public static void KeepOut (GameObject prefab) {
			foreach (Transform child in prefab.transform.children)
				KeepOut (child.gameObject);
			prefab.inScene = false;
			objects.Remove (prefab);
		}

		public static void Frame () {
			Each ("Start", b => !b.started, b => b.started = true);
			Each ("Update", b => b.started);
			foreach (Routine r in routines.ToList ())
				if (r.frame <= frame && r.time <= time + 1e-6 && routines.Contains (r) && Alive (r.owner))
					Step (r);
			foreach (Rigidbody body in Active<Rigidbody> ())
				body.Fall ();
			Each ("LateUpdate", b => b.started);
			clickUsed = false;
			// As in Unity, a click gets its own OnGUI pass, in which buttons answer, before the repaint pass.
			for (int pass = click == null ? 1 : 2; pass > 0; pass--) {
				drawn.Clear ();
				GUI.color = Color.white;
				Each ("OnGUI", b => b.started);
				click = null;
			}
			if (hovered)
				Each ("OnMouseOver", b => b.gameObject == hovered);
			frame++;
			time += Time.deltaTime;
			down.Clear ();
			foreach (KeyValuePair<Object, double> d in doomed.Where (d => d.Value <= time + 1e-6).ToList ()) {
				doomed.Remove (d);
				DestroyNow (d.Key);
			}
			if (requested != null) {
				string scene = requested;
				requested = null;
				LoadScene (scene);
			}
		}

		/// <summary>The components of type T on the active objects of the scene, in order.</summary>
		internal static List<T> Active<T> () {
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ()).ToList ();
		}

		static void Each (string message, Func<MonoBehaviour, bool> which, Action<MonoBehaviour> before = null) {
			foreach (MonoBehaviour b in behaviours.ToList ())
				if (Alive (b) && b.awoken && b.enabled && which (b)) {
					before?.Invoke (b);
					Send (b, message, null);
				}
		}

		static bool Alive (MonoBehaviour b) {
			return !b.destroyed && b.gameObject.inScene && b.gameObject.activeInHierarchy;
		}

		/// <summary>Calls the named message on the behaviour, found by name at any visibility, as Unity does.</summary>
		internal static void Send (MonoBehaviour b, string message, object value) {
			MethodInfo method = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try {
				method.Invoke (b, method.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException);
			}
		}

		internal static void Added (MonoBehaviour b) {
			behaviours.Add (b);
			if (building > 0)
				pending.Add (b);
			else if (Alive (b))
				Wake (b);
		}

		/// <summary>Awake once, then OnEnable, each time a behaviour comes alive.</summary>
		internal static void Wake (MonoBehaviour b) {
			if (building > 0)
				return;
			if (!b.awoken) {
				b.awoken = true;
				Send (b, "Awake", null);
			}
			if (b.enabled && !b.destroyed)
				Send (b, "OnEnable", null);
		}

		internal static void Pause () {
			building++;
		}

		internal static void Resume () {
			if (--building > 0)
				return;
			List<MonoBehaviour> woken = pending.ToList ();
			pending.Clear ();
			foreach (MonoBehaviour b in woken)
				if (Alive (b))
					Wake (b);
		}

		internal static void Start (MonoBehaviour owner, IEnumerator steps) {
			Routine r = new Routine { owner = owner, steps = steps };
			routines.Add (r);
			Step (r);
		}

		/// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds waits game time.</summary>
		static void Step (Routine r) {
			bool more;
			try {
				more = r.steps.MoveNext ();
			} catch (Exception e) {
				Debug.LogError (e);
				more = false;
			}
			if (!more) {
				routines.Remove (r);
				return;
			}
			r.frame = frame + 1;
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.time = wait == null ? 0 : time + wait.seconds;
		}

		internal static void Destroy (Object obj, float seconds) {
			doomed.Add (new KeyValuePair<Object, double> (obj, time + seconds));
		}

		internal static void DestroyNow (Object obj) {
			if (ReferenceEquals (obj, null) || obj.destroyed)
				return;
			obj.destroyed = true;
			if (obj is Component component) {
				component.gameObject.components.Remove (component);
				behaviours.Remove (component as MonoBehaviour);
				return;
			}
			if (!(obj is GameObject o))
				return;
			foreach (Transform child in o.transform.children.ToList ())
				DestroyNow (child.gameObject);
			foreach (Component c in o.components) {
				c.destroyed = true;
				behaviours.Remove (c as MonoBehaviour);
			}
			o.transform.parent = null;
			o.inScene = false;
			objects.Remove (o);
			routines.RemoveAll (r => ReferenceEquals (r.owner.gameObject, o));
		}

		static GameObject Root (GameObject o) {
			return o.transform.parent ? Root (o.transform.parent.gameObject) : o;
		}

		/// <summary>Copies an object with its components' field values and its children, as Instantiate does.</summary>
		internal static GameObject Copy (GameObject original, Transform parent) {
			GameObject copy = new GameObject (original.name) { layer = original.layer, activeSelf = original.activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (Component c in original.components.Where (c => !(c is Transform))) {
				Component made = (Component)Activator.CreateInstance (c.GetType ());
				for (Type t = c.GetType (); t != typeof (Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsNotSerialized)
							f.SetValue (made, f.GetValue (c));
				if (made is Renderer renderer)
					renderer.material = new Material { color = renderer.material.color };
				copy.Attach (made);
			}
			foreach (Transform child in original.transform.children)
				Copy (child.gameObject, copy.transform);
			return copy;
		}
	}
}

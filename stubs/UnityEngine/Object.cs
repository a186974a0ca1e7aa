// Stand-in for the Unity engine: objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		[NonSerialized] internal bool destroyed;
		[field: NonSerialized] public virtual string name { get; set; }

		/// <summary>True only while the object exists and has not been destroyed.</summary>
		public static implicit operator bool (Object o) {
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static bool operator == (Object a, Object b) {
			return a ? ReferenceEquals (a, b) : !b;
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return this == other as Object;
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		public override string ToString () {
			// Gives the bare name, where Unity's ToString also appends the type in parentheses.
			return name;
		}

		public static void Destroy (Object obj) {
			Engine.Destroy (obj, 0);
		}

		public static void Destroy (Object obj, float t) {
			Engine.Destroy (obj, t);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Engine.Pause ();
			// Only a GameObject can be copied: the cast throws for a component, which Unity clones
			// together with its object.
			GameObject copy = Engine.Copy ((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Resume ();
			return copy;
		}

		public static Object FindObjectOfType (Type type) {
			return Engine.Active<Component> ().FirstOrDefault (type.IsInstanceOfType);
		}

		/// <summary>
		/// Only a GameObject is taken here; Unity also accepts a component and keeps that
		/// component's object.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelf = true, inScene = true, kept;
		public int layer;
		public Transform transform { get; }

		public GameObject (string name) {
			this.name = name;
			transform = new Transform ();
			Attach (transform);
			Engine.objects.Add (this);
		}

		public static GameObject Find (string name) {
			// Matches whole names only, where Unity also reads a name with slashes as a path
			// through the hierarchy.
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public bool active => activeSelf;
		public bool activeInHierarchy => activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy);
		public Collider collider => GetComponent<Collider> ();
		public Animation animation => GetComponent<Animation> ();

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () {
			return components.OfType<T> ().ToArray ();
		}

		/// <summary>Adds what [RequireComponent] names first, as Unity does.</summary>
		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		Component AddComponent (Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (!components.Any (required.type.IsInstanceOfType))
					AddComponent (required.type);
			Component c = (Component)Activator.CreateInstance (type);
			Attach (c);
			return c;
		}

		internal void Attach (Component c) {
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour b)
				Engine.Added (b);
		}

		/// <summary>Setting an object active wakes the behaviours that come alive with it.</summary>
		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			// Deactivating only clears activeSelf here, while Unity also calls OnDisable on the
			// behaviours it deactivates.
			if (was || !activeInHierarchy || !inScene)
				return;
			foreach (MonoBehaviour b in GetComponentsInChildren ().OfType<MonoBehaviour> ().ToList ())
				if (b.gameObject.activeInHierarchy)
					Engine.Wake (b);
		}

		IEnumerable<Component> GetComponentsInChildren () {
			return components.Concat (transform.children.SelectMany (child => child.gameObject.GetComponentsInChildren ()));
		}

		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				if (b.enabled && b.awoken && activeInHierarchy)
					Engine.Send (b, methodName, value);
		}
	}

	public class Component : Object {
		[NonSerialized] GameObject owner;

		public GameObject gameObject {
			get { return owner; }
			internal set { owner = value; }
		}

		public Transform transform => owner.transform;
		public override string name { get => owner.name; set => owner.name = value; }
		public bool active => owner.active;
		public Animation animation => GetComponent<Animation> ();
		public Renderer renderer => GetComponent<Renderer> ();
		public Collider collider => GetComponent<Collider> ();
		public Rigidbody rigidbody => GetComponent<Rigidbody> ();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem> ();

		public T GetComponent<T> () {
			return owner.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		[NonSerialized] internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.Start (this, routine);
		}
	}

	/// <summary>A child's position is its parent's position plus the parent's rotation applied to its localPosition.</summary>
	public class Transform : Component {
		[NonSerialized] internal readonly List<Transform> children = new List<Transform> ();
		[NonSerialized] Transform up;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>Changing the parent keeps the world position and rotation.</summary>
		public Transform parent {
			get { return up; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				up?.children.Remove (this);
				up = value;
				up?.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return up ? up.position + up.rotation * localPosition : localPosition; }
			set { localPosition = up ? up.rotation.inverse * (value - up.position) : value; }
		}

		public Quaternion rotation {
			get { return up ? up.rotation * localRotation : localRotation; }
			set { localRotation = up ? up.rotation.inverse * value : value; }
		}

		public Vector3 eulerAngles => rotation.eulerAngles;

		/// <summary>Looks among the direct children, active or not.</summary>
		public Transform FindChild (string name) {
			return children.FirstOrDefault (child => child.name == name);
		}

		public void Rotate (Vector3 eulerAngles) {
			localRotation = localRotation * Quaternion.Euler (eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			Rotate (new Vector3 (xAngle, yAngle, zAngle));
		}

		public void LookAt (Transform target) {
			LookAt (target.position);
		}

		/// <summary>Turns the forward axis to the point, up kept up; its own position leaves the rotation as it is.</summary>
		public void LookAt (Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			double flat = Math.Sqrt (d.x * d.x + d.z * d.z);
			if (flat == 0 && d.y == 0)
				return;
			rotation = Quaternion.Euler ((float)(-Math.Atan2 (d.y, flat) * 180 / Math.PI), (float)(Math.Atan2 (d.x, d.z) * 180 / Math.PI), 0);
		}

		public Vector3 TransformDirection (Vector3 direction) {
			return rotation * direction;
		}
	}
}

// Stand-in for the Unity engine: the built-in components. Nothing is rendered or heard; each keeps the
// state that the scripts set, and sounds are recorded by clip name for the host to print.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum PlayMode {
		StopAll,
	}

	/// <summary>Holds its clips' names; Play starts one and stops the others.</summary>
	public class Animation : Behaviour {
		public List<string> clips = new List<string> ();
		public string playing;

		public void Play (string animation, PlayMode mode) {
			if (clips.Contains (animation))
				playing = animation;
		}

		public bool IsPlaying (string name) {
			return playing == name;
		}
	}

	public class Animator : Behaviour {
		public Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public bool GetBool (string name) {
			return bools.TryGetValue (name, out bool value) && value;
		}

		public void SetBool (string name, bool value) {
			bools [name] = value;
		}
	}

	/// <summary>An axis-aligned box of size around its object's position, solid or a trigger.</summary>
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = new Vector3 (1, 1, 1);

		internal bool Holds (Vector3 p) {
			Vector3 c = transform.position;
			return Math.Abs (p.x - c.x) <= size.x / 2 && Math.Abs (p.y - c.y) <= size.y / 2 && Math.Abs (p.z - c.z) <= size.z / 2;
		}
	}

	public class CharacterController : Collider {
		[NonSerialized] HashSet<Collider> inside = new HashSet<Collider> ();

		/// <summary>A solid box that holds the new position stops the mover on its top and is reported to it;
		/// a trigger box newly entered is told of the mover.</summary>
		public void Move (Vector3 motion) {
			Vector3 p = transform.position + motion;
			List<Collider> boxes = Engine.Active<Collider> ().Where (c => c.enabled && !(c is CharacterController)).ToList ();
			List<Collider> hits = new List<Collider> ();
			foreach (Collider box in boxes)
				if (!box.isTrigger && box.Holds (p)) {
					p.y = box.transform.position.y + box.size.y / 2;
					hits.Add (box);
				}
			transform.position = p;
			HashSet<Collider> now = new HashSet<Collider> (boxes.Where (c => c.isTrigger && c.Holds (p)));
			foreach (Collider hit in hits)
				gameObject.SendMessage ("OnControllerColliderHit", new ControllerColliderHit (hit.gameObject));
			foreach (Collider trigger in now.Except (inside))
				trigger.gameObject.SendMessage ("OnTriggerEnter", this);
			inside = now;
		}
	}

	public class ControllerColliderHit {
		public GameObject gameObject { get; }

		internal ControllerColliderHit (GameObject gameObject) {
			this.gameObject = gameObject;
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;

		internal void Fall () {
			if (isKinematic || !useGravity)
				return;
			velocity.y -= 9.81f * Time.deltaTime;
			transform.position += velocity * Time.deltaTime;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material ();
	}

	public class Material {
		public Color color = Color.white;

		public override string ToString () => color.ToString ();
	}

	public class ParticleSystem : Component {
		public int plays;

		public void Play () {
			plays++;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
			Engine.sounds.Add (clip.name + (loop ? " (loop)" : ""));
		}

		public void PlayOneShot (AudioClip clip) {
			Engine.sounds.Add (clip.name);
		}

		public void Stop () {
			if (isPlaying)
				Engine.sounds.Add (clip.name + " stopped");
			isPlaying = false;
		}
	}

	/// <summary>A named placeholder without samples.</summary>
	public class AudioClip : Object {
		public AudioClip (string name) {
			this.name = name;
		}
	}

	public class Texture2D : Object {
		public static Texture2D whiteTexture { get; } = new Texture2D { name = "white" };
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		internal readonly Type type;

		public RequireComponent (Type requiredComponent) {
			type = requiredComponent;
		}
	}
}

/*
 * Builds scenes for the engine host. Register adds the layer names and maps each scene name to a
 * builder that Engine.LoadScene runs, so it must run before any scene loads, as Program.Start
 * does. Each builder makes objects with Make, adds components and sets the fields the scripts
 * read. The helpers return the object they were given so calls can nest: With adds a component,
 * Box adds a cube collider and an optional layer, and Clips turns names into placeholder clips.
 */
using System.Linq;
using UnityEngine;

namespace Example {
	/// <summary>
	/// Builds each scene that the scripts load, with only the objects, components and inspector values
	/// that its scripts look up or need. Art is left out; sounds are blank placeholder clips.
	/// </summary>
	public static class Scenes {
		/// <summary>
		/// AudioManager plays these by exact name. A name missing from the list logs an error and
		/// plays nothing.
		/// </summary>
		static readonly string[] music = { "BGM_kairo", "BGM_select", "BGM_serious", "BGM_flutter", "BGM_escape", "BGM_clear" };
		static readonly string[] effects = { "SE_Kettei", "SE_CheckPoint", "SE_Down", "SE_Fire", "SE_Torabasami" };
		static readonly string[] clips = { "stand", "walk", "battle", "run", "attack01", "attack02", "hurt", "death", "defense", "counter", "shieldattack", "assault" };

		public static void Register () {
			Engine.layers.AddRange (new[] { "Player", "Trap", "Goal", "ground" });
			Engine.scenes ["Title"] = Title;
			Engine.scenes ["Guide"] = () => With<textGuide> (Make ("Guide").AddComponent<Guide> ().gameObject);
			Engine.scenes ["Game"] = Game;
			Engine.scenes ["Stage1"] = Stage<Stage1>;
			Engine.scenes ["Stage2"] = Stage<Stage2>;
			Engine.scenes ["Stage3"] = Stage<Stage3>;
			Engine.scenes ["Clear"] = () => With<ClearButton> (Make ("Clear").AddComponent<Clear> ().gameObject);
			Engine.scenes ["Demo"] = Demo;
		}

		/// <summary>
		/// The position is set after the parent, so it is relative to the parent: Make("CameraPos",
		/// 0, 3, -6, player) sits 3 above and 6 behind the player.
		/// </summary>
		static GameObject Make (string name, float x = 0, float y = 0, float z = 0, GameObject parent = null) {
			GameObject o = new GameObject (name);
			o.transform.parent = parent ? parent.transform : null;
			o.transform.localPosition = new Vector3 (x, y, z);
			return o;
		}

		static GameObject With<T> (GameObject o) where T : Component {
			o.AddComponent<T> ();
			return o;
		}

		static GameObject Box (GameObject o, float size, bool trigger, string layer = null) {
			Collider box = o.AddComponent<Collider> ();
			// Collider.Holds tests half the size on each side, so a size-4 box at z 10 covers z 8
			// to 12.
			box.size = new Vector3 (size, size, size);
			box.isTrigger = trigger;
			if (layer != null)
				o.layer = LayerMask.NameToLayer (layer);
			return o;
		}

		static AudioClip[] Clips (string[] names) {
			return names.Select (name => new AudioClip (name)).ToArray ();
		}

		static void Title () {
			// Only Title builds the two managers. A fresh load of another scene destroys kept
			// objects, so that scene runs without them.
			AudioManager audio = Make ("AudioManager").AddComponent<AudioManager> ();
			audio.BGM = Clips (music);
			audio.SE = Clips (effects);
			Make ("FadeManager").AddComponent<FadeManager> ();
			With<textTitle> (Make ("Title").AddComponent<Title> ().gameObject);
		}

		/// <summary>Four paths side by side, each warrior at its path's start, the goals at path1..path3's ends.</summary>
		static void Game () {
			Make ("Game").AddComponent<Game> ();
			// A size-100 box centred at y -50 has its top at y 0, where CharacterController.Move
			// rests movers.
			Box (Make ("Ground", 30, -50, 15), 100, false, "ground");
			GameObject parent = With<PlayerStateSave> (Make ("WarriorOya"));
			for (int i = 1; i <= 4; i++) {
				// Paths sit at x 0, 20, 40 and 60. Path 2's nodes are (20,0,0), (20,0,15) and
				// (30,0,25).
				float x = (i - 1) * 20;
				iTweenPath path = Make ("path" + i).AddComponent<iTweenPath> ();
				path.pathName = "path" + i;
				path.nodes.AddRange (new[] { new Vector3 (x, 0, 0), new Vector3 (x, 0, 15), new Vector3 (x + 10, 0, 25) });
				GameObject warrior = Make ("Warrior" + i, x, 0, 0, parent);
				warrior.AddComponent<CharacterController> ();
				warrior.AddComponent<Animator> ();
				warrior.AddComponent<Controller> ();
				warrior.AddComponent<movingOnPath> ();
				warrior.AddComponent<Player_SenceGame> ();
				if (i < 4)
					Box (With<goal> (Make ("Goal" + (i + 1), x + 10, 0, 25)), 1, false, "Goal");
			}
			// ClearCam sits at (70,0,25) with an inactive child Camera.
			Make ("Camera", 0, 0, 0, Make ("ClearCam", 70, 0, 25).AddComponent<Game_ClearCam> ().gameObject).SetActive (false);
		}

		/// <summary>The player faces +z; holding the up arrow reaches the pole, the cubes, the trap, the fire
		/// and the clear point in turn. The trap-layer box lies off that line, right of the pole.</summary>
		static void Stage<T> () where T : Component {
			// The stage object is named after its script, e.g. Stage2.
			Make (typeof (T).Name).AddComponent<T> ();
			// Its top is at y 0, and it spans z -15 to 85, which covers every object up to the
			// clear point.
			Box (Make ("Ground", 0, -50, 35), 100, false, "ground");
			GameObject player = Make ("Player");
			player.layer = LayerMask.NameToLayer ("Player");
			player.AddComponent<CharacterController> ();
			player.AddComponent<Animator> ();
			player.AddComponent<Controller> ();
			player.AddComponent<GameOver> ();
			// The camera starts at the same world point as the player's CameraPos child.
			Make ("CameraPos", 0, 3, -6, player);
			With<PlayerCamera> (Make ("Main Camera", 0, 3, -6));
			GameObject miniMap = With<MiniMap> (Make ("MiniMap"));
			Make ("cMiniMap", 0, 0, 0, miniMap);
			Make ("gMiniMap", 0, 0, 0, miniMap);
			With<Renderer> (With<Pole> (Box (Make ("Watchtower_Flag_Pole", 0, 0, 10), 4, true)));
			// A size-2 box at x 8 spans x 7 to 9, so a player walking along x 0 never touches it.
			Box (Make ("Trap", 8, 0, 12), 2, false, "Trap");
			// Kinematic, so Rigidbody.Fall leaves it in place until a script clears isKinematic.
			With<FallCube> (Box (Make ("FallCube", 0, 0, 20), 4, true)).AddComponent<Rigidbody> ().isKinematic = true;
			With<AppearCube> (Box (Make ("AppearCube", 0, 0, 30), 4, true)).AddComponent<Renderer> ().enabled = false;
			With<Animator> (With<Torabasami> (Box (Make ("Torabasami", 0, 0, 40), 4, true)));
			With<ParticleSystem> (Make ("fire", 0, 0, 0, With<fireController> (Box (Make ("Fire", 0, 0, 50), 4, true))));
			With<ClearPoint> (Box (Make ("ClearPoint", 0, 0, 70), 4, true));
			// Only Stage2 gets this extra object, at (5,0,30) beside the AppearCube.
			if (typeof (T) == typeof (Stage2))
				With<DontDestroyCube> (Make ("DontDestroyCube", 5, 0, 30));
		}

		static void Demo () {
			GameObject warrior = Make ("Warrior");
			// The stub Animation plays only names in this list and ignores any other.
			warrior.AddComponent<Animation> ().clips.AddRange (clips);
			GameObject mesh = With<Renderer> (Make ("assault_mesh"));
			mesh.AddComponent<p_01_Disappear> ().color_switch = true;
			// Taken out of the scene as a prefab, so only copies made by Instantiate appear.
			Engine.KeepOut (mesh);
			warrior.AddComponent<Test> ().assault_mesh = mesh;
			GUI_TXT buttons = Make ("GUI").AddComponent<GUI_TXT> ();
			buttons.StartSkin = new GUISkin ();
			buttons.playAction = warrior;
			// Two columns of six, at a tenth and nine tenths of the width.
			for (int i = 0; i < 12; i++)
				typeof (GUI_TXT).GetField ("Button" + (i + 1) + "Pos").SetValue (buttons, new Vector2 (i < 6 ? 0.1f : 0.9f, 0.1f + i % 6 * 0.16f));
			// Makes Rotation1 and Rotation2, with Rotation set to 1 and 2, both turning the
			// warrior.
			for (int i = 1; i <= 2; i++) {
				RotationRL turn = Make ("Rotation" + i).AddComponent<RotationRL> ();
				turn.target = warrior.transform;
				turn.Rotation = i;
			}
			Make ("Main Camera").AddComponent<SmoothFollow> ().target = warrior.transform;
			// The cloud sits 20 above the origin with three components on one object.
			With<ChangeShadingInfluence> (With<FadeCloud> (With<CS_Cloud> (Make ("Cloud", 0, 20, 0))));
			Make ("Sound").AddComponent<SoundPlayer> ().GetComponent<AudioSource> ().clip = new AudioClip ("SE_Sound");
		}
	}
}

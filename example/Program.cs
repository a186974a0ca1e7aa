/*
 * Drives the game from text. Main prints the Title scene's first frame, then passes each input
 * line to Execute until input ends or a line reads "quit". Execute turns one command into engine
 * calls: frames, clicks, held keys, hover, messages or a scene load. It then reports the scene
 * name, the lines the last OnGUI pass drew, and the sounds recorded since the previous report.
 * Show and Format read a named object's components by reflection for the show command.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Example {
	/// <summary>
	/// Plays the part that Unity plays for the game: builds each scene, runs its frames, feeds it the
	/// typed commands and prints what the screen and the speakers would give. Debug.Log goes to stderr.
	/// </summary>
	public static class Program {
		public static void Main () {
			Console.WriteLine (Start ());
			string line;
			while ((line = Console.ReadLine ()) != null && line.Trim () != "quit")
				Console.WriteLine (Execute (line));
		}

		/// <summary>Registers the scenes and layers, loads Title and runs its first frame.</summary>
		public static string Start () {
			Engine.Reset ();
			Scenes.Register ();
			Engine.LoadScene ("Title");
			return Execute ("frames 1");
		}

		/// <summary>Runs one command; gives the scene's name, what the last OnGUI pass drew and the sounds started since the command before.</summary>
		public static string Execute (string line) {
			// A null separator splits on any whitespace, and empty entries are dropped, so "
			// frames   3 " gives the two words frames and 3.
			string[] word = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
			// Rejoins every word after the command with single spaces, so hover and show can name
			// objects whose names contain spaces.
			string name = string.Join (" ", word.Skip (1));
			StringBuilder output = new StringBuilder ();
			try {
				switch (word.Length == 0 ? "" : word [0]) {
				case "":
					break;
				case "frames":
					// A count of zero or less runs no frame. A word that is not a number raises
					// FormatException, which is reported below.
					for (int n = int.Parse (word [1]); n > 0; n--)
						Engine.Frame ();
					break;
				case "click":
					// The invariant culture makes "1.5" parse the same in every locale.
					// Engine.Frame clears click after its OnGUI passes, so a click lasts one
					// frame.
					Engine.click = new Vector2 (float.Parse (word [1], CultureInfo.InvariantCulture), float.Parse (word [2], CultureInfo.InvariantCulture));
					Engine.Frame ();
					break;
				case "hold":
					Engine.Hold (Key (word [1]));
					break;
				case "release":
					Engine.Release (Key (word [1]));
					break;
				// Hold marks the key as down for one frame, Frame then clears down, and Release
				// follows, so the key is held for exactly one frame.
				case "press":
					Engine.Hold (Key (word [1]));
					Engine.Frame ();
					Engine.Release (Key (word [1]));
					break;
				case "hover":
					Engine.hovered = word.Length > 1 ? Find (name) : null;
					break;
				case "send":
					// The last word is the message and the words before it are the object name:
					// "send My Box Go" sends Go to "My Box".
					Find (string.Join (" ", word.Skip (1).SkipLast (1))).SendMessage (word [word.Length - 1]);
					break;
				case "load":
					// Checked here because Engine.LoadScene only logs an unknown name and returns.
					if (!Engine.scenes.ContainsKey (word [1]))
						throw new ArgumentException ("unknown scene " + word [1]);
					// fresh also destroys objects kept by DontDestroyOnLoad. drawn is emptied
					// because no frame has run in the new scene yet.
					Engine.LoadScene (word [1], true);
					Engine.drawn.Clear ();
					break;
				case "show":
					output.Append (Show (Find (name)));
					break;
				default:
					throw new ArgumentException ("unknown command " + word [0]);
				}
			} catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) {
				// A command with too few words fails on word[1] or word[2] and reports "missing
				// argument". Other exception types propagate.
				output.AppendLine (e is IndexOutOfRangeException ? "missing argument" : e.Message);
			}
			output.AppendLine ("[" + Application.loadedLevelName + "]");
			foreach (string drawn in Engine.drawn)
				output.AppendLine ("  " + drawn);
			foreach (string sound in Engine.sounds)
				output.AppendLine ("  sound: " + sound);
			// Sounds are cleared so that each one is reported once. drawn is not cleared, so the
			// last frame's drawing repeats until another frame runs.
			Engine.sounds.Clear ();
			return output.ToString ().TrimEnd ();
		}

		static KeyCode Key (string name) {
			// Enum.TryParse is case-sensitive here. It also accepts a numeric string, which gives
			// that number as a KeyCode.
			if (!Enum.TryParse (name, out KeyCode key))
				throw new ArgumentException ("unknown key " + name + "; keys: " + string.Join (", ", Enum.GetNames (typeof (KeyCode))));
			return key;
		}

		/// <summary>An object of the scene by name, active or not.</summary>
		static GameObject Find (string name) {
			// With duplicate names the first object in scene order wins. Objects taken out by
			// KeepOut are not in the list.
			return Engine.objects.FirstOrDefault (o => o.name == name) ?? throw new ArgumentException ("no object named " + name);
		}

		static string Show (GameObject o) {
			StringBuilder text = new StringBuilder ($"{o.name}: active {o.active}, position {o.transform.position}, rotation {o.transform.eulerAngles}\n");
			foreach (Component c in o.GetComponents<Component> ().Where (c => !(c is Transform))) {
				Type type = c.GetType ();
				// Public fields are all listed. Properties declared in the assembly that holds
				// Component are skipped, so a script's own properties show but inherited ones such
				// as gameObject do not.
				var values = type.GetFields (BindingFlags.Instance | BindingFlags.Public).Select (f => f.Name + " " + Format (f.GetValue (c)))
					.Concat (type.GetProperties (BindingFlags.Instance | BindingFlags.Public).Where (p => p.DeclaringType.Assembly != typeof (Component).Assembly)
					.Select (p => p.Name + " " + Format (p.GetValue (c))));
				text.AppendLine ("  " + type.Name + ": " + string.Join ("; ", values));
			}
			return text.ToString ();
		}

		static string Format (object value) {
			// Strings are tested before IEnumerable because a string would otherwise print as a
			// list of its characters.
			if (value is string || value == null)
				return value as string ?? "null";
			if (value is IEnumerable list)
				return "[" + string.Join (", ", list.Cast<object> ().Select (Format)) + "]";
			// A destroyed engine object tests false and prints "null". An array of clips prints
			// their names, e.g. "[SE_Kettei, SE_Down]".
			return value is UnityEngine.Object o ? (o ? o.name : "null") : value.ToString ();
		}
	}
}

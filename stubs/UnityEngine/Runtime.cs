// Stand-in for the Unity engine: time, screen, input, GUI, scenes, layers, PlayerPrefs and the log.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime => Engine.frameTime;
	}

	public static class Screen {
		public static int width => 800;
		public static int height => 600;
	}

	/// <summary>Writes to standard error, so that the host's own output stays readable.</summary>
	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine (message);
		}

		public static void LogError (object message) {
			Console.Error.WriteLine ("Error: " + message);
		}
	}

	/// <summary>Lives in memory for the run; an unset key reads 0 or "".</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		static readonly Dictionary<string, string> strings = new Dictionary<string, string> ();

		public static int GetInt (string key) => ints.TryGetValue (key, out int value) ? value : 0;
		public static void SetInt (string key, int value) => ints [key] = value;
		public static string GetString (string key) => strings.TryGetValue (key, out string value) ? value : "";
		public static void SetString (string key, string value) => strings [key] = value;

		internal static void Clear () {
			ints.Clear ();
			strings.Clear ();
		}
	}

	public static class Application {
		public static string loadedLevelName => Engine.loaded;

		/// <summary>The scene loads at the end of the frame.</summary>
		public static void LoadLevel (string name) {
			Engine.requested = name;
		}
	}

	public static class LayerMask {
		/// <summary>User layers start at 8; an unknown name gives -1.</summary>
		public static int NameToLayer (string layerName) {
			int i = Engine.layers.IndexOf (layerName);
			return i < 0 ? -1 : i + 8;
		}
	}

	public enum KeyCode {
		UpArrow,
		DownArrow,
		RightArrow,
		LeftArrow,
		Z,
	}

	public static class Input {
		public static bool GetKey (KeyCode key) => Engine.held.Contains (key);
		public static bool GetKeyDown (KeyCode key) => Engine.down.Contains (key);

		/// <summary>Vertical is the up arrow less the down arrow, Horizontal the right arrow less the left.</summary>
		public static float GetAxis (string axisName) {
			switch (axisName) {
			case "Vertical":
				return (GetKey (KeyCode.UpArrow) ? 1 : 0) - (GetKey (KeyCode.DownArrow) ? 1 : 0);
			case "Horizontal":
				return (GetKey (KeyCode.RightArrow) ? 1 : 0) - (GetKey (KeyCode.LeftArrow) ? 1 : 0);
			}
			return 0;
		}
	}

	public class GUISkin : Object {
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState ();
	}

	/// <summary>Records what each OnGUI pass draws; a button is pressed in the click's pass when the host's click falls in it.</summary>
	public static class GUI {
		public static GUISkin skin;
		public static Color color = Color.white;

		public static bool Button (Rect position, string text) {
			Engine.drawn.Add ("button \"" + text + "\" " + position);
			if (Engine.clickUsed || Engine.click == null || !position.Contains (Engine.click.Value))
				return false;
			return Engine.clickUsed = true;
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			Engine.drawn.Add ("label \"" + text + "\" " + position);
		}

		public static void DrawTexture (Rect position, Texture2D image) {
			Engine.drawn.Add ("texture " + image.name + " " + position + " " + color);
		}
	}
}

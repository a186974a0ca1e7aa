using System;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Tests {
	/// <summary>Each test starts the game as example/ does and plays it with the example's commands.</summary>
	public abstract class Play {
		protected readonly StringWriter log = new StringWriter ();

		protected Play () {
			Console.SetError (log);
			Program.Start ();
		}

		protected static string Do (params string[] commands) {
			return string.Join ("\n", commands.Select (Program.Execute));
		}

		/// <summary>Loads a scene as the scripts do, so the AudioManager and FadeManager of Title stay.</summary>
		protected static string Open (string scene) {
			Application.LoadLevel (scene);
			return Do ("frames 1");
		}

		protected static GameObject Get (string name) {
			return Engine.objects.First (o => o.name == name);
		}

		protected static string Scene => Application.loadedLevelName;

		protected static int Count (string output, string line) {
			return output.Split ('\n').Count (l => l.Trim () == line);
		}
	}
}

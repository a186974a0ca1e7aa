/*
 * Checks the rules under the features: which warrior, goal and next stage each PlayerState
 * selects, how a restart depends on the checkpoint, that one-shot sounds play once, how a kept
 * object survives reloads, and how FadeManager and AudioManager treat a second request, an unknown
 * clip or their absence.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests {
	/// <summary>The rules, branches and error paths that the features rest on.</summary>
	public class RuleTests : Play {
		[Theory]
		[InlineData (1, "Goal3", "Stage2")]
		[InlineData (2, "Goal4", "Stage3")]
		[InlineData (3, null, "Game")]
		public void PlayerStateChoosesWarriorGoalAndStage (int state, string goalName, string next) {
			PlayerPrefs.SetInt ("PlayerState", state);
			PlayerPrefs.SetString ("movePlayer", "Warrior" + (state + 1));
			Do ("load Game", "frames 1");
			// For state 2 only Warrior3 is active, only Goal4 of Goal2 to Goal4 has its collider
			// enabled, and 400 frames later Stage3 is loaded; state 3 enables no goal and returns
			// to Game.
			Assert.Equal (new[] { "Warrior" + (state + 1) }, Enumerable.Range (1, 4).Select (i => "Warrior" + i).Where (name => Get (name).active));
			Assert.Equal (goalName == null ? new string[0] : new[] { goalName }, Enumerable.Range (2, 3).Select (i => "Goal" + i).Where (name => Get (name).GetComponent<Collider> ().enabled));
			Do ("frames 400");
			// Read before Title is opened, since Open replaces the loaded scene.
			string scene = Scene;
			// Leaving Stage2 lets its DontDestroyCube go, whose static flag outlives the test.
			Open ("Title");
			Do ("frames 1");
			Assert.Equal (next, scene);
			// A state with a goal moves on by one and names the next warrior; state 3 stays at 3
			// with Warrior4.
			Assert.Equal (goalName == null ? 3 : state + 1, PlayerPrefs.GetInt ("PlayerState"));
			Assert.Equal ("Warrior" + (goalName == null ? 4 : state + 2), PlayerPrefs.GetString ("movePlayer"));
		}

		[Theory]
		[InlineData (false)]
		[InlineData (true)]
		public void RestartReloadsUnlessTheCheckpointIsReached (bool reached) {
			Open ("Stage1");
			// The reached path walks 61 frames to the checkpoint, turns 90 degrees in 180 frames
			// at half a degree a frame, then walks 40 frames into danger; the other is the trap
			// run of TrapEndsInGameOverAndTitle.
			if (reached)
				Do ("hold UpArrow", "frames 61", "release UpArrow", "hold RightArrow", "frames 180", "release RightArrow", "hold UpArrow", "frames 40");
			else
				Do ("hold RightArrow", "frames 69", "release RightArrow", "hold UpArrow", "frames 80");
			GameObject player = Get ("Player");
			Assert.True (player.GetComponent<Animator> ().GetBool ("Death"));
			Do ("release UpArrow", "click 450 275", "frames 1");
			Assert.Equal ("Stage1", Scene);
			// The old Player is destroyed only when no checkpoint was reached; the Player found
			// next is alive at z 0, or at the checkpoint's z 10.
			Assert.Equal (reached, (bool)player);
			GameObject now = Get ("Player");
			Assert.False (now.GetComponent<Animator> ().GetBool ("Death"));
			Assert.Equal (reached ? 10 : 0, now.transform.position.z);
		}

		[Fact]
		public void CheckpointTrapAndFireSoundOnce () {
			Open ("Stage1");
			// Going forward, back and forward again passes the checkpoint, trap and fire twice,
			// yet each sound plays once while the fire's particles play 3 times.
			string output = Do ("hold UpArrow", "frames 280", "release UpArrow", "hold DownArrow", "frames 260", "release DownArrow", "hold UpArrow", "frames 260");
			Assert.Equal (1, Count (output, "sound: SE_CheckPoint"));
			Assert.Equal (1, Count (output, "sound: SE_Torabasami"));
			Assert.Equal (1, Count (output, "sound: SE_Fire"));
			Assert.Equal (3, Get ("fire").GetComponent<ParticleSystem> ().plays);
		}

		[Fact]
		public void DontDestroyCubeKeepsOneCopyWhileInStage2 () {
			Open ("Stage2");
			GameObject cube = Get ("DontDestroyCube");
			Do ("hold RightArrow", "frames 69", "release RightArrow", "hold UpArrow", "frames 80", "release UpArrow", "click 450 275", "frames 2");
			// Two frames after the restart reloads Stage2, the first cube is alive and is the only
			// one of its name.
			Assert.True (cube);
			Assert.Single (Engine.objects, o => o.name == "DontDestroyCube");
			Do ("hold RightArrow", "frames 69", "release RightArrow", "hold UpArrow", "frames 80", "release UpArrow", "click 150 275", "frames 60");
			Assert.Equal ("Title", Scene);
			Assert.DoesNotContain (Engine.objects, o => o.name == "DontDestroyCube");
		}

		[Fact]
		public void FadeIgnoresASecondLoadWhileItRuns () {
			// The second call comes while the first fade runs and is ignored, so Guide, not Game,
			// loads.
			FadeManager.Instance.LoadLevel ("Guide", 1);
			FadeManager.Instance.LoadLevel ("Game", 1);
			Do ("frames 110");
			Assert.Equal ("Guide", Scene);
		}

		[Fact]
		public void UnknownClipIsLoggedAndNotPlayed () {
			AudioManager.Instance.PlaySE ("SE_None");
			Assert.DoesNotContain ("sound:", Do ("frames 1"));
			Assert.Contains ("AudioManager has no clip named SE_None", log.ToString ());
		}

		[Fact]
		public void WithoutAudioManagerStageGimmicksStillWork () {
			// The load command, unlike Open, keeps no AudioManager from Title; the gimmicks must
			// still fire, with no sound line and nothing carrying the Error prefix that
			// Debug.LogError adds.
			string output = Do ("load Stage1", "hold UpArrow", "frames 260");
			Assert.False (Get ("Watchtower_Flag_Pole").GetComponent<Pole> ().appear);
			Assert.True (Get ("Torabasami").GetComponent<Animator> ().GetBool ("tora"));
			Assert.Equal (1, Get ("fire").GetComponent<ParticleSystem> ().plays);
			Assert.DoesNotContain ("sound:", output);
			Assert.DoesNotContain ("Error", log.ToString ());
		}
	}
}

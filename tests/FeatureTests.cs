/*
 * Plays the game and demo scenes through the command helpers of Play and checks what each feature
 * leaves behind: objects found by name, the loaded scene, PlayerPrefs, and the text Do returns,
 * where drawn GUI items and sound lines appear. Frames from one Do call add to those of earlier
 * calls, so each assertion holds for the total run so far. Engine state such as frameTime is
 * static, which is why tests run one at a time and a test that changes it puts it back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests {
	/// <summary>One test for each thing the game and the demo scripts do.</summary>
	public class FeatureTests : Play {
		[Fact]
		public void AnimationButtonPlaysItsClip () {
			Do ("load Demo", "frames 1", "click 720 444");
			Assert.Equal ("shieldattack", Get ("Warrior").GetComponent<Animation> ().playing);
		}

		[Fact]
		public void AssaultLeavesMeshesThatDarkenAndGo () {
			Do ("load Demo", "frames 1", "click 720 540", "frames 18");
			GameObject first = Get ("assault_mesh(Clone)");
			// After 18 frames there are two clones and the first is already black; ten frames
			// later it is destroyed, which the implicit bool conversion of Object reports as
			// false.
			Assert.Equal (2, Engine.objects.Count (o => o.name == "assault_mesh(Clone)"));
			Assert.Equal (Color.black, first.GetComponent<Renderer> ().material.color);
			Do ("frames 10");
			Assert.False (first);
		}

		[Theory]
		[InlineData (1, 150)]
		[InlineData (2, 210)]
		[InlineData (3, 0)]
		public void HoverTurnsTheTarget (int rotation, float yaw) {
			Do ("load Demo");
			Get ("Rotation1").GetComponent<RotationRL> ().Rotation = rotation;
			Do ("hover Rotation1", "frames 50");
			// Precision 1 compares the yaw rounded to one decimal; 50 hovered frames must leave
			// the Warrior at 150 degrees for Rotation 1, 210 for 2 and 0 for 3.
			Assert.Equal (yaw, Get ("Warrior").transform.eulerAngles.y, 1);
		}

		[Fact]
		public void CameraFollowsBehindAndAboveTheTarget () {
			Do ("load Demo", "frames 300");
			Transform camera = Get ("Main Camera").transform;
			Assert.Equal (new Vector3 (0, 5, -10).ToString (), camera.position.ToString ());
			// Transform.LookAt from (0, 5, -10) toward the origin gives this pitch: d is (0, -5,
			// 10), flat is 10, and -atan2(-5, 10) is 26.57 degrees.
			Assert.Equal (26.57f, camera.eulerAngles.x, 1);
			// With its target cleared, the camera must stay put through later frames instead of
			// failing.
			camera.GetComponent<SmoothFollow> ().target = null;
			Do ("hover Rotation1", "frames 20");
			Assert.Equal (new Vector3 (0, 5, -10).ToString (), camera.position.ToString ());
		}

		[Fact]
		public void CloudFadesOutHoldsAndReturns () {
			Do ("load Demo", "frames 201");
			CS_Cloud cloud = Get ("Cloud").GetComponent<CS_Cloud> ();
			// Totals of 201, 651, 901 and 1201 frames take Fading from 0.6 down to 0 and back to
			// 1, with ShadingGroupInfluence near 0.5 at 901.
			Assert.Equal (0.6f, cloud.Fading, 2);
			Assert.Equal (0.6f, cloud.ShadingGroupInfluence, 2);
			Do ("frames 450");
			Assert.Equal (0f, cloud.Fading);
			Do ("frames 250");
			Assert.Equal (0.5f, cloud.ShadingGroupInfluence, 1);
			Do ("frames 300");
			Assert.Equal (1f, cloud.Fading);
			// The missing CS_Cloud is reported through Debug, whose output the constructor of Play
			// sends into log.
			new GameObject ("Bare").AddComponent<FadeCloud> ();
			Assert.Contains ("FadeCloud script is not in a GameObject that contains a CS_Cloud!", log.ToString ());
		}

		[Fact]
		public void TitlePlayFadesToTheMap () {
			string title = Do ("frames 1");
			Assert.Contains ("label \"THE TOWER\"", title);
			Assert.Contains ("button \"Guide\"", title);
			// Starting from PlayerState 2 shows that Play resets the run to state 0 and Warrior1.
			PlayerPrefs.SetInt ("PlayerState", 2);
			string play = Do ("click 600 450");
			Assert.Contains ("sound: SE_Kettei", play);
			Assert.Contains ("sound: BGM_kairo stopped", play);
			Assert.Equal (0, PlayerPrefs.GetInt ("PlayerState"));
			Assert.Equal ("Warrior1", PlayerPrefs.GetString ("movePlayer"));
			// After 45 frames a black texture with alpha from 0.9 covers the whole 800 by 600
			// screen while Title is still loaded; ten frames later Game is loaded, and 55 more
			// draw no texture, so the fade-in is over.
			Assert.Contains ("texture white (0, 0, 800, 600) RGBA(0.00, 0.00, 0.00, 0.9", Do ("frames 45"));
			Assert.Equal ("Title", Scene);
			Assert.Contains ("sound: BGM_select (loop)", Do ("frames 10"));
			Assert.Equal ("Game", Scene);
			Assert.DoesNotContain ("texture", Do ("frames 55"));
		}

		[Fact]
		public void GuideGoesBackToOneTitle () {
			Do ("click 600 520", "frames 110");
			Assert.Equal ("Guide", Scene);
			string back = Do ("click 600 540");
			Assert.Contains ("sound: SE_Kettei", back);
			Do ("frames 60");
			Assert.Equal ("Title", Scene);
			// Coming back to Title, which keeps these managers across loads, must not leave a
			// second one of either.
			Assert.Single (Engine.objects, o => o.GetComponent<AudioManager> () != null);
			Assert.Single (Engine.objects, o => o.GetComponent<FadeManager> () != null);
		}

		[Fact]
		public void WarriorWalksItsPathToTheFirstStage () {
			Do ("click 600 450", "frames 60");
			Assert.Equal (new[] { true, false, false, false }, Enumerable.Range (1, 4).Select (i => Get ("Warrior" + i).active));
			Transform warrior = Get ("Warrior1").transform;
			Do ("frames 100");
			Assert.Equal (0f, warrior.eulerAngles.y);
			Assert.InRange (warrior.position.z, 7f, 9f);
			// Frames twice as long carry the warrior twice as far: 3.75 units a second.
			float z = warrior.position.z;
			Engine.frameTime = 0.04f;
			Do ("frames 10");
			Engine.frameTime = 0.02f;
			// Ten frames of 0.04 seconds are 0.4 seconds, and 0.4 times 3.75 gives the 1.5 units;
			// frameTime is restored before the assertion so a failure cannot leave it changed.
			Assert.Equal (z + 1.5f, warrior.position.z, 2);
			Do ("frames 120");
			Assert.Equal (45f, warrior.eulerAngles.y, 1);
			Assert.Equal ("Game", Scene);
			Do ("frames 100");
			Assert.Equal ("Stage1", Scene);
			Assert.Equal (1, PlayerPrefs.GetInt ("PlayerState"));
			Assert.Equal ("Warrior2", PlayerPrefs.GetString ("movePlayer"));
		}

		[Fact]
		public void ArrowsMoveAndTurnThePlayer () {
			Open ("Stage1");
			Assert.Contains ("sound: BGM_serious (loop)", Do ("frames 1"));
			Transform player = Get ("Player").transform;
			Animator animator = player.GetComponent<Animator> ();
			Do ("hold UpArrow", "frames 10");
			// Ten frames of UpArrow carry the player 2 units along z, keep y at 0 and set Run.
			Assert.Equal (2f, player.position.z, 2);
			Assert.Equal (0f, player.position.y);
			Assert.True (animator.GetBool ("Run"));
			Do ("release UpArrow", "hold RightArrow", "frames 20");
			Assert.False (animator.GetBool ("Run"));
			// Twenty frames of RightArrow turn the player 10 degrees, half a degree a frame.
			Assert.Equal (10f, player.eulerAngles.y, 1);
			Assert.InRange (Get ("Main Camera").transform.position.z, -5.9f, -4f);
			// On the ground and on a crate's top at once, the player still turns.
			GameObject crate = new GameObject ("Crate");
			// The crate's centre is 1 below the player and its size 2, so its top lies at the
			// player's height; 20 more frames must add another 10 degrees.
			crate.transform.position = player.position - new Vector3 (0, 1, 0);
			crate.AddComponent<Collider> ().size = new Vector3 (2, 2, 2);
			Do ("frames 20");
			Assert.Equal (20f, player.eulerAngles.y, 1);
			Do ("press Z");
			Assert.True (Get ("gMiniMap").active);
			Assert.False (Get ("cMiniMap").active);
		}

		[Fact]
		public void TrapEndsInGameOverAndTitle () {
			Open ("Stage1");
			// At half a degree a frame, 69 frames turn the player about 34.5 degrees before 80
			// frames forward lead into the trap.
			Do ("hold RightArrow", "frames 69", "release RightArrow", "hold UpArrow");
			string hit = Do ("frames 80");
			Assert.Contains ("sound: SE_Down", hit);
			Assert.Contains ("label \"GAME OVER\"", hit);
			Assert.True (Get ("Player").GetComponent<Animator> ().GetBool ("Death"));
			// The choice at 150, 275 returns to Title; RuleTests clicks 450, 275 to restart.
			Do ("release UpArrow", "click 150 275", "frames 60");
			Assert.Equal ("Title", Scene);
		}

		[Fact]
		public void PoleSpinsAndMarksTheCheckpoint () {
			Open ("Stage1");
			Do ("frames 10");
			GameObject pole = Get ("Watchtower_Flag_Pole");
			// Ten frames spin the pole to 36 degrees on z, 3.6 degrees a frame.
			Assert.Equal (36f, pole.transform.eulerAngles.z, 1);
			Assert.Contains ("sound: SE_CheckPoint", Do ("hold UpArrow", "frames 45"));
			Assert.False (pole.GetComponent<Renderer> ().enabled);
			Assert.False (pole.GetComponent<Pole> ().appear);
		}

		[Fact]
		public void GimmicksAnswerThePlayer () {
			Open ("Stage1");
			Do ("hold UpArrow", "frames 100");
			Rigidbody cube = Get ("FallCube").GetComponent<Rigidbody> ();
			Assert.False (cube.isKinematic);
			Assert.True (cube.transform.position.y < 0);
			string output = Do ("frames 150");
			Assert.True (Get ("AppearCube").GetComponent<Renderer> ().enabled);
			Assert.True (Get ("Torabasami").GetComponent<Animator> ().GetBool ("tora"));
			Assert.Contains ("sound: SE_Torabasami", output);
			Assert.Contains ("sound: SE_Fire", output);
			Assert.Equal (1, Get ("fire").GetComponent<ParticleSystem> ().plays);
		}

		[Fact]
		public void ClearPointFadesBackToTheMap () {
			Open ("Stage1");
			Do ("hold UpArrow");
			// The clear point stops the stage music within 345 frames, but Game loads only between
			// 100 and 200 frames later.
			Assert.Contains ("sound: BGM_serious stopped", Do ("frames 345"));
			Do ("frames 100");
			Assert.Equal ("Stage1", Scene);
			Assert.Contains ("sound: BGM_select (loop)", Do ("frames 100"));
			Assert.Equal ("Game", Scene);
		}

		[Fact]
		public void LastWarriorReachesTheEnding () {
			PlayerPrefs.SetInt ("PlayerState", 3);
			PlayerPrefs.SetString ("movePlayer", "Warrior4");
			Open ("Game");
			Do ("frames 300");
			// The Camera stays inactive for 300 frames and is active, with PleasePress drawn, by
			// 380.
			Assert.False (Get ("Camera").active);
			Assert.Contains ("button \"PleasePress\"", Do ("frames 80"));
			Assert.True (Get ("Camera").active);
			Assert.Contains ("sound: BGM_clear (loop)", Do ("click 400 510", "frames 110"));
			Assert.Equal ("Clear", Scene);
			string back = Do ("click 500 390");
			Assert.Contains ("sound: SE_Kettei", back);
			Assert.Contains ("sound: BGM_clear stopped", back);
			Do ("frames 60");
			Assert.Equal ("Title", Scene);
		}

		[Fact]
		public void SoundPlayerPlaysItsSource () {
			Assert.Contains ("sound: SE_Sound", Do ("load Demo", "send Sound PlaySound"));
		}
	}
}

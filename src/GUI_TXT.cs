/*
 * Draws twelve skinned buttons, one per animation clip, and plays the chosen clip on playAction
 * when a button is clicked. Each button's position is a fraction of screen width and height
 * marking its centre, and its size is in pixels. Buttons one to four have their own sizes, while
 * five to twelve all share Button4Size. A click stops every other clip on playAction before the
 * new one starts.
 */
using UnityEngine;

[System.Serializable]
public partial class GUI_TXT : MonoBehaviour {
	
	/// <summary>
	/// Screen-fraction centres: (0.5, 0.5) is the middle of the screen at any resolution.
	/// </summary>
	public Vector2 Button1Pos;
	public Vector2 Button2Pos;
	public Vector2 Button3Pos;
	public Vector2 Button4Pos;
	public Vector2 Button5Pos;
	public Vector2 Button6Pos;
	public Vector2 Button7Pos;
	public Vector2 Button8Pos;
	public Vector2 Button9Pos;
	public Vector2 Button10Pos;
	public Vector2 Button11Pos;
	public Vector2 Button12Pos;
	/// <summary>
	/// Pixel width and height. There are only four, so the fourth also sizes the later buttons.
	/// </summary>
	public Vector2 Button1Size;
	public Vector2 Button2Size;
	public Vector2 Button3Size;
	public Vector2 Button4Size;
	public GUISkin StartSkin;
	/// <summary>
	/// Object whose Animation component receives each Play call.
	/// </summary>
	public GameObject playAction;
	
	public GUI_TXT () {
		// Every position defaults to the screen centre, so all buttons overlap until they are
		// moved in the Inspector.
		Button1Pos = new Vector2(0.5f, 0.5f);
		Button1Size = new Vector2(100, 40);
		Button2Pos = new Vector2(0.5f, 0.5f);
		Button2Size = new Vector2(100, 40);
		Button3Pos = new Vector2(0.5f, 0.5f);
		Button3Size = new Vector2(100, 40);
		Button4Pos = new Vector2(0.5f, 0.5f);
		Button4Size = new Vector2(100, 40);
		Button5Pos = new Vector2(0.5f, 0.5f);
		Button6Pos = new Vector2(0.5f, 0.5f);
		Button7Pos = new Vector2(0.5f, 0.5f);
		Button8Pos = new Vector2(0.5f, 0.5f);
		Button9Pos = new Vector2(0.5f, 0.5f);
		Button10Pos = new Vector2(0.5f, 0.5f);
		Button11Pos = new Vector2(0.5f, 0.5f);
		Button12Pos = new Vector2(0.5f, 0.5f);
	}
	
	public virtual void OnGUI () {
		// OnGUI can run several times per frame, so the skin is set each time before any button is
		// drawn.
		GUI.skin = StartSkin;
		
		// Subtracting half the size centres the button on its point: on an 800x600 screen with
		// (0.5, 0.5) and 100x40, the rect starts at (350, 280). GUI.Button returns true only for
		// the event in which the click completes.
		if( GUI.Button(new Rect( Screen.width*Button1Pos.x-Button1Size.x/2, Screen.height*Button1Pos.y-Button1Size.y/2,
										Button1Size.x, Button1Size.y), "stand")) {
			playAction.animation.Play("stand", PlayMode.StopAll);
		}
		if( GUI.Button(new Rect(Screen.width*Button2Pos.x-Button2Size.x/2, Screen.height*Button2Pos.y-Button2Size.y/2,
										Button2Size.x, Button2Size.y), "walk")) {
			playAction.animation.Play("walk", PlayMode.StopAll);
		}
		if( GUI.Button(new Rect( Screen.width*Button3Pos.x-Button3Size.x/2, Screen.height*Button3Pos.y-Button3Size.y/2,
										Button3Size.x, Button3Size.y), "battle")) {
			playAction.animation.Play("battle", PlayMode.StopAll);
		}
		if( GUI.Button(new Rect( Screen.width*Button4Pos.x-Button4Size.x/2, Screen.height*Button4Pos.y-Button4Size.y/2,
										Button4Size.x, Button4Size.y), "run")) {
			playAction.animation.Play("run", PlayMode.StopAll);
		}
		// From here on, the rect uses Button4Size for both its offset and its size.
		if( GUI.Button(new Rect( Screen.width*Button5Pos.x-Button4Size.x/2, Screen.height*Button5Pos.y-Button4Size.y/2,
										Button4Size.x, Button4Size.y), "attack01")) {
			playAction.animation.Play("attack01", PlayMode.StopAll);
		}
		if( GUI.Button(new Rect( Screen.width*Button6Pos.x-Button4Size.x/2, Screen.height*Button6Pos.y-Button4Size.y/2,
										Button4Size.x, Button4Size.y), "attack02")) {
			playAction.animation.Play("attack02", PlayMode.StopAll);
		}
		if( GUI.Button(new Rect( Screen.width*Button7Pos.x-Button4Size.x/2, Screen.height*Button7Pos.y-Button4Size.y/2,
										Button4Size.x, Button4Size.y), "hurt")) {
			playAction.animation.Play("hurt", PlayMode.StopAll);
		}
		if( GUI.Button(new Rect( Screen.width*Button8Pos.x-Button4Size.x/2, Screen.height*Button8Pos.y-Button4Size.y/2,
										Button4Size.x, Button4Size.y), "death")) {
			playAction.animation.Play("death", PlayMode.StopAll);
		}
		if( GUI.Button(new Rect( Screen.width*Button9Pos.x-Button4Size.x/2, Screen.height*Button9Pos.y-Button4Size.y/2,
										Button4Size.x, Button4Size.y), "defense")) {
			playAction.animation.Play("defense", PlayMode.StopAll);
		}
		if( GUI.Button(new Rect( Screen.width*Button10Pos.x-Button4Size.x/2, Screen.height*Button10Pos.y-Button4Size.y/2,
										Button4Size.x, Button4Size.y), "counter")) {
			playAction.animation.Play("counter", PlayMode.StopAll);
		}
		if( GUI.Button(new Rect( Screen.width*Button11Pos.x-Button4Size.x/2, Screen.height*Button11Pos.y-Button4Size.y/2,
										Button4Size.x, Button4Size.y), "shield attack")) {
			// The label has a space, but the clip name does not.
			playAction.animation.Play("shieldattack", PlayMode.StopAll);
		}
		if( GUI.Button(new Rect( Screen.width*Button12Pos.x-Button4Size.x/2, Screen.height*Button12Pos.y-Button4Size.y/2,
										Button4Size.x, Button4Size.y), "assault")) {
			playAction.animation.Play("assault", PlayMode.StopAll);
		}
	}
	
	public virtual void Main () {
	}
}

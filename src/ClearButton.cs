/*
 * Draws a ReturnTitle button on the clear screen. A click plays the confirm sound, stops the music
 * and fades to the Title scene.
 */
using UnityEngine;

public class ClearButton : MonoBehaviour {
	private GUIStyle style;

	void Start () {
		style=new GUIStyle();
		style.fontSize=50;
		style.normal.textColor=Color.blue;
	}
	
	void Update () {
	}
	void OnGUI(){
		if(GUI.Button(new Rect(Screen.width/2,Screen.height*0.6f,230,60), "ReturnTitle")){
			if(AudioManager.Instance==null)
				return;
			AudioManager.Instance.PlaySE("SE_Kettei");
			AudioManager.Instance.StopBGM();
			if(FadeManager.Instance==null)
				return;
			FadeManager.Instance.LoadLevel("Title",1);
		}

	}
}

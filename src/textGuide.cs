/*
 * Draws a Back Title button near the lower right of the screen. Pressing it plays a confirm sound,
 * fades to the Title scene and stops the BGM, and does nothing when no AudioManager exists.
 */
using UnityEngine;

public class textGuide : MonoBehaviour {
    private Rect recButton;

	// Use this for initialization
	void Start () {
        recButton = Rect.MinMaxRect(Screen.width * 0.6f,Screen.height * (0.85f),Screen.width * (0.9f),Screen.height * (0.97f));
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    void OnGUI()
    {
        if (GUI.Button(recButton, "Back Title"))
        {
            if (AudioManager.Instance == null)
            {
                return;
            }

            AudioManager.Instance.PlaySE("SE_Kettei");
            SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Title", 1.0f);
            AudioManager.Instance.StopBGM();
        }
    }
}

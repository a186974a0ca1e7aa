/*
 * Draws the title text and two buttons with immediate-mode GUI. Play resets PlayerPrefs to state 0
 * with Warrior1 as the mover, then fades to the Game scene. Guide fades to the Guide scene. Each
 * button plays a confirm sound and stops the BGM, and both skip the scene change when no
 * AudioManager exists.
 */
using UnityEngine;

public class textTitle : MonoBehaviour {
    private GUIStyle style;
    private Rect recTitle;
    private Rect recButton;
    private Rect recGuideButton;

	// Use this for initialization
	void Start () {
        style = new GUIStyle();
        style.fontSize = 50;
        style.normal.textColor = Color.white;

        recTitle = Rect.MinMaxRect(Screen.width * (0.45f), Screen.height * (0.5f), 0, 0);

        // Rects are fractions of the screen size taken once at Start; on a 1000x600 screen, Play
        // spans x 600 to 900 and y 420 to 480.
        recButton = Rect.MinMaxRect(Screen.width * (0.6f), Screen.height * (0.7f), Screen.width * (0.9f), Screen.height * (0.8f)); 

        recGuideButton = Rect.MinMaxRect(Screen.width * (0.6f), Screen.height * (0.82f), Screen.width * (0.9f), Screen.height * (0.92f));
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {
        GUI.Label(recTitle, "THE TOWER",style);
        if (GUI.Button(recButton, "Play"))
        {
            // These are written before the AudioManager check, so the reset happens even when the
            // scene does not change.
            PlayerPrefs.SetInt("PlayerState", 0);
            PlayerPrefs.SetString("movePlayer", "Warrior1");
            Debug.Log(PlayerPrefs.GetInt("PlayerState"));
            if (SingletonMonoBehaviour<AudioManager>.Instance == null)
            {
                return;
            }
            SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE_Kettei");
            SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Game", 1.0f);
            AudioManager.Instance.StopBGM();
        }

        if (GUI.Button(recGuideButton, "Guide"))
        {
            if (AudioManager.Instance == null)
            {
                return;
            }
            AudioManager.Instance.PlaySE("SE_Kettei");
            SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Guide", 1.0f);
            AudioManager.Instance.StopBGM();
        }
    }
}

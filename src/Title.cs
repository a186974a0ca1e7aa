using UnityEngine;

public class Title : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Without an AudioManager in the scene the title starts silent instead of throwing.
        if (AudioManager.Instance == null)
        {
            return;
        }
        AudioManager.Instance.PlayBGM("BGM_kairo");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

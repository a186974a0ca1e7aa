/*
 * Plays the BGM_escape track when the scene starts, if an AudioManager exists.
 */
using UnityEngine;

public class Stage3 : MonoBehaviour {
	
	void Start () {
		if(AudioManager.Instance==null)
			return;
		AudioManager.Instance.PlayBGM("BGM_escape");
	}
	
	void Update () {
	}
}

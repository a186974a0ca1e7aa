/*
 * Plays the BGM_select track when the scene starts, if an AudioManager exists.
 */
using UnityEngine;

public class Game : MonoBehaviour {

	void Start () {
		if(AudioManager.Instance==null)
			return;
		AudioManager.Instance.PlayBGM("BGM_select");
	}
	
	void Update () {
	}
}

/*
 * Plays the BGM_serious track when the scene starts, if an AudioManager exists.
 */
using UnityEngine;

public class Stage1 : MonoBehaviour {
	
	void Start () {
		if(AudioManager.Instance==null)
			return;
		AudioManager.Instance.PlayBGM("BGM_serious");
	}
	
	void Update () {

	}
}

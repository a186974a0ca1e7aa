/*
 * Plays the BGM_clear track when the scene starts, if an AudioManager exists.
 */
using UnityEngine;

public class Clear : MonoBehaviour {

	void Start () {
		if(AudioManager.Instance!=null)
			AudioManager.Instance.PlayBGM("BGM_clear");
	}
	
	
	void Update () {
	}
}

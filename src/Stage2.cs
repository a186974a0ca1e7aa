/*
 * Plays the BGM_flutter track when the scene starts, if an AudioManager exists.
 */
using UnityEngine;

public class Stage2 : MonoBehaviour {


	void Start () {
		if(AudioManager.Instance==null)
			return;
		AudioManager.Instance.PlayBGM("BGM_flutter");
	}
	
	void Update () {
	}
}

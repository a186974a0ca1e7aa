/*
 * When an object on the Player layer enters this trigger, the music stops and the Game scene loads
 * through FadeManager.
 */
using UnityEngine;

public class ClearPoint : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	}
	void OnTriggerEnter(Collider other){
		Debug.Log(other.gameObject.name);
		if(other.gameObject.layer == LayerMask.NameToLayer("Player"))
		{
			if(AudioManager.Instance==null)
				return;
			AudioManager.Instance.StopBGM();
			FadeManager.Instance.LoadLevel("Game",3);
		}
	}
}

/*
 * Plays the required AudioSource on this object each time PlaySound is called.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]
public class SoundPlayer : MonoBehaviour {
	public void PlaySound (){
		GetComponent<AudioSource> ().Play ();
	}
}

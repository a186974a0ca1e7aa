using UnityEngine;

/// <summary>
/// Plays the game's music and sound effects by clip name. The first one alive is kept across scene
/// loads; a later one, made when the Title scene is built again, removes its own object.
/// </summary>
public class AudioManager : SingletonMonoBehaviour<AudioManager> {
	public AudioClip[] BGM;
	public AudioClip[] SE;
	private AudioSource bgmSource;
	private AudioSource seSource;

	void Awake () {
		if (this != Instance) {
			Destroy (gameObject);
			return;
		}
		DontDestroyOnLoad (gameObject);
		bgmSource = gameObject.AddComponent<AudioSource> ();
		bgmSource.loop = true;
		seSource = gameObject.AddComponent<AudioSource> ();
	}

	/// <summary>
	/// The named music loops in place of the music playing.
	/// </summary>
	public void PlayBGM (string name) {
		AudioClip clip = FindClip (BGM, name);
		if (clip == null)
			return;
		bgmSource.Stop ();
		bgmSource.clip = clip;
		bgmSource.Play ();
	}

	/// <summary>
	/// The named sound plays once, over the rest.
	/// </summary>
	public void PlaySE (string name) {
		AudioClip clip = FindClip (SE, name);
		if (clip != null)
			seSource.PlayOneShot (clip);
	}

	public void StopBGM () {
		bgmSource.Stop ();
	}

	AudioClip FindClip (AudioClip[] clips, string name) {
		foreach (AudioClip clip in clips) {
			if (clip.name == name)
				return clip;
		}
		Debug.LogError ("AudioManager has no clip named " + name);
		return null;
	}
}

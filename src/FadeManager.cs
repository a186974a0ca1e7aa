using UnityEngine;
using System.Collections;

/// <summary>
/// Loads a scene behind a fade to black and back. Kept across scene loads like AudioManager.
/// </summary>
public class FadeManager : SingletonMonoBehaviour<FadeManager> {
	private float fadeAlpha = 0;
	private bool isFading = false;

	void Awake () {
		if (this != Instance) {
			Destroy (gameObject);
			return;
		}
		DontDestroyOnLoad (gameObject);
	}

	void OnGUI () {
		if (!isFading)
			return;
		GUI.color = new Color (0, 0, 0, fadeAlpha);
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
	}

	/// <summary>
	/// While a fade runs, another LoadLevel is ignored, as a goal and the Controller may both ask.
	/// </summary>
	public void LoadLevel (string scene, float interval) {
		if (isFading)
			return;
		StartCoroutine (TransScene (scene, interval));
	}

	/// <summary>
	/// Darkens over interval seconds, loads the scene, then clears over interval seconds.
	/// </summary>
	IEnumerator TransScene (string scene, float interval) {
		isFading = true;
		float time = 0;
		while (time <= interval) {
			fadeAlpha = Mathf.Lerp (0f, 1f, time / interval);
			time += Time.deltaTime;
			yield return null;
		}
		Application.LoadLevel (scene);
		time = 0;
		while (time <= interval) {
			fadeAlpha = Mathf.Lerp (1f, 0f, time / interval);
			time += Time.deltaTime;
			yield return null;
		}
		isFading = false;
	}
}

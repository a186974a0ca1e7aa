/*
 * Fades a CS_Cloud in and out forever through its Fading value. It ramps from 1 to 0 over duration
 * seconds, waits waitDuration, ramps back to 1 and waits again. The loop runs only if OnEnable
 * finds a CS_Cloud on the same GameObject.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class FadeCloud : MonoBehaviour {
	
	public float duration;
	public float waitDuration;
	private CS_Cloud m_Cloud;
	private float m_PassedTime;
	
	public FadeCloud () {
		duration = 10f;
		waitDuration = 3;
	}
	
	public virtual void OnEnable () {
		m_Cloud = GetComponent<CS_Cloud> ();
		if (m_Cloud != null)
			StartCoroutine (Fading ());
		else
			Debug.LogError ("FadeCloud script is not in a GameObject that contains a CS_Cloud!");
	}
	
	public virtual IEnumerator Fading () {
		yield return null;
		while (true) {
			m_PassedTime = 0;
			while (m_PassedTime < duration) {
				// With duration 10 and 4 s passed, Fading is 0.6.
				m_Cloud.Fading = 1-m_PassedTime/duration;
				m_PassedTime += Time.deltaTime;
				yield return null;
			}
			m_Cloud.Fading = 0;
			yield return new WaitForSeconds(waitDuration);
			m_PassedTime = 0;
			while (m_PassedTime < duration) {
				m_Cloud.Fading = m_PassedTime/duration;
				m_PassedTime += Time.deltaTime;
				yield return null;
			}
			// Sets the exact end value that the last loop step may not reach.
			m_Cloud.Fading = 1;
			yield return new WaitForSeconds(waitDuration);
		}
	}
	
	public virtual void Main () {
	}
}

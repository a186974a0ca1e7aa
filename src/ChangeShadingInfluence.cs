/*
 * Moves the CS_Cloud's ShadingGroupInfluence back and forth forever: it ramps from 1 down to 0
 * over duration seconds, holds for waitDuration, ramps back up to 1 and holds again. OnEnable
 * looks for the cloud on the same GameObject and starts the coroutine only if it finds one.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class ChangeShadingInfluence : MonoBehaviour {
	
	public float duration;
	public float waitDuration;
	private CS_Cloud m_Cloud;
	private float m_PassedTime;
	
	public ChangeShadingInfluence () {
		duration = 10f;
		waitDuration = 3;
	}
	
	public virtual void OnEnable () {
		m_Cloud = GetComponent<CS_Cloud> ();
		if (m_Cloud != null)
			StartCoroutine (Fading ());
		else
			Debug.LogError ("ChangeShadingInfluence script is not in a GameObject that contains a CS_Cloud!");
	}
	
	public virtual IEnumerator Fading () {
		// The first write happens one frame after OnEnable.
		yield return null;
		while (true) {
			m_PassedTime = 0;
			while (m_PassedTime < duration) {
				// Linear ramp driven by frame time: with duration 10 and 2.5 s passed, the
				// influence is 0.75.
				m_Cloud.ShadingGroupInfluence = 1-m_PassedTime/duration;
				m_PassedTime += Time.deltaTime;
				yield return null;
			}
			// The loop stops as soon as the elapsed time reaches duration, before writing 0, so
			// the exact end value is set here.
			m_Cloud.ShadingGroupInfluence = 0;
			yield return new WaitForSeconds(waitDuration);
			m_PassedTime = 0;
			while (m_PassedTime < duration) {
				m_Cloud.ShadingGroupInfluence = m_PassedTime/duration;
				m_PassedTime += Time.deltaTime;
				yield return null;
			}
			m_Cloud.ShadingGroupInfluence = 1;
			yield return new WaitForSeconds(waitDuration);
		}
	}
	
	public virtual void Main () {
	}
}

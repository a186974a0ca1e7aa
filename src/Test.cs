/*
 * While the assault clip plays, spawns assault_mesh copies at this object's local position every
 * 0.2 seconds.
 */
using UnityEngine;

[System.Serializable]
public partial class Test : MonoBehaviour {
	
	private float assault;
	public GameObject assault_mesh;
	
	public Test () {
		assault = 0.2f;
	}
	
	public virtual void Update () {
		if (animation.IsPlaying ("assault"))
		{
			// The timer starts at 0.2, so the first copy spawns at once.
			assault += Time.deltaTime*1;
			if (assault >= 0.2f)
			{
				Instantiate( assault_mesh, transform.localPosition, transform.rotation);
				assault=0;
			}
		}
	}
	
	public virtual void Main () {
	}
}

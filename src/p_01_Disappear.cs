/*
 * Destroys its GameObject Delete_time seconds after Start and, while color_switch is set, darkens
 * its material toward black.
 */
using UnityEngine;

[System.Serializable]
public partial class p_01_Disappear : MonoBehaviour {
	
	public float Delete_time;
	public bool color_switch;
	private float color_time;
	
	public p_01_Disappear () {
		Delete_time = 0.5f;
	}
	
	
	public virtual void Start () {
		Destroy(this.gameObject, Delete_time);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (color_switch == true)
		{
			color_time += Time.deltaTime*3;
			// Color.Lerp clamps color_time to 1, so the colour reaches black after a third of a
			// second.
			this.renderer.material.color = Color.Lerp (new Color (0.4f, 0.4f, 0.4f, 0.4f), Color.black, color_time);
		}
	}
	
	public virtual void Main () {
	}
}

/*
 * While the mouse is over this object, spins target about its up axis at 150 degrees per second,
 * one way for Rotation 1 and the other way for 2.
 */
using UnityEngine;

[System.Serializable]
public partial class RotationRL : MonoBehaviour {
	
	public Transform target;
	public int Rotation;
	
	public RotationRL () {
	}
	
	public virtual void OnMouseOver () {
		if(Rotation==1)
		{
	    	target.Rotate (Vector3.up * Time.deltaTime * 150);
		}
		if(Rotation==2)
		{
			target.Rotate (Vector3.up * Time.deltaTime * -150);
		}
	}
	
	public virtual void Main () {
	}
}

/*
 * Keeps this object behind and above target after each frame's movement. It eases its yaw and
 * height toward the target's values and keeps a fixed horizontal distance.
 */
using UnityEngine;

[System.Serializable]
public partial class SmoothFollow : MonoBehaviour {
	
	public Transform target;
	public float distance;
	public float height;
	public float heightDamping;
	public float rotationDamping;
	
	public SmoothFollow () {
		distance = 10f;
		height = 5f;
		heightDamping = 2f;
		rotationDamping = 3;
	}
	
	public virtual void LateUpdate () {
		// Early out if we don't have a target
		if (!target)
			return;
		
		//Acquire camera to required formation
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// LerpAngle takes the short way around 360 degrees, so going from 350 to 10 turns 20
		// degrees. At damping 3 and 60 fps, each frame covers 5% of the remaining gap.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping*Time.deltaTime);
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping*Time.deltaTime);

		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		// The rotation is yaw only, so this offset is horizontal; the height is replaced just
		// below.
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;

		Vector3 position = transform.position;
		position.y = currentHeight;
		transform.position = position;
	
		// Aiming comes last, so the camera faces the target from its final position.
		transform.LookAt (target);
	}
	
	public virtual void Main () {
	}
}

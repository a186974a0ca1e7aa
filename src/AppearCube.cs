/*
 * Makes this object's renderer visible once an object on the Player layer enters its trigger.
 */
using UnityEngine;

public class AppearCube : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnTriggerEnter(Collider collision){
		
		if (collision.gameObject.layer == LayerMask.NameToLayer("Player")) {
			renderer.enabled=true;
		}
	}

}

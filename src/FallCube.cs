/*
 * Lets physics drop this object once something on the Player layer enters its trigger.
 */
using UnityEngine;

public class FallCube : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnTriggerEnter(Collider collision){
	
		if (collision.gameObject.layer == LayerMask.NameToLayer("Player")) {
			Debug.Log("地面落とすよ");
			rigidbody.isKinematic=false;//Rigidbody使うには必要
			rigidbody.useGravity=true;//重力使う
		}
	}
}

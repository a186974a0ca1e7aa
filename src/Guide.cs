/*
 * Has empty Start and Update methods and does nothing at runtime.
 */
using UnityEngine;

public class Guide : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	
	}
}

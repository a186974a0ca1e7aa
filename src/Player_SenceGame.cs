using UnityEngine;

public class Player_SenceGame : MonoBehaviour {
	
	private Animator mecanim;
	// Use this for initialization
	void Start () {
		mecanim = GetComponent<Animator> ();

	}
	
	// Update is called once per frame
	void Update () {
		// Run is forced on every frame, so this character always runs.
		mecanim.SetBool ("Run", true);
	}
}

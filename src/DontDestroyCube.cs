/*
 * Keeps one copy of this object alive across scene loads and destroys any duplicates in Awake.
 */
using UnityEngine;

public class DontDestroyCube : MonoBehaviour {
	private static bool created = false;
	void Awake(){
		if(!created){
		   DontDestroyOnLoad(gameObject);
			created=true;
		}else{
			Debug.Log("複製消すよ");
		   Destroy(this.gameObject);
		}
	}

	void Start () {
	}
	
	void Update () {
		//ステージ２以外に移動したら
		if (Application.loadedLevelName != "Stage2") {
			Destroy (gameObject);
			// Clearing created lets the copy made by a later Stage2 load survive again.
			created=false;
		}
	}
}

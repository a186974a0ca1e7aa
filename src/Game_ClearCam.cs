/*
 * Once the Warrior4 child of WarriorOya comes near, this turns on a child Camera and then offers a
 * button that fades to the Clear scene.
 */
using UnityEngine;

public class Game_ClearCam : MonoBehaviour {
	private GameObject player;

	void Start () {
		player = GameObject.Find("WarriorOya");
	}
	
	void Update () {
		Vector3 targetpos;
		targetpos =player.transform.FindChild(PlayerPrefs.GetString("movePlayer")).transform.position;
		Debug.Log(PlayerPrefs.GetInt("PlayerState"));
		if(PlayerPrefs.GetString("movePlayer")=="Warrior4"){
			float dis = Vector3.Distance (targetpos,transform.position);
			// For example, a distance of 2.4 turns the camera on, but 2.5 does not.
			if(Mathf.Abs(dis)<2.5f)
				transform.FindChild("Camera").gameObject.SetActive(true);
		}
	}
	void OnGUI(){
		if (transform.FindChild ("Camera").active) {
			if (GUI.Button (new Rect (Screen.width * 0.3f, Screen.height * 0.8f, Screen.width * 0.4f, Screen.height * 0.1f), "PleasePress")) {
			if(FadeManager.Instance==null){
							return;
			}
					FadeManager.Instance.LoadLevel ("Clear", 1);
				}
		}
	}
}

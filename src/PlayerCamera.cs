/*
 * Each frame, eases this camera toward the Player object's CameraPos child and the player's
 * rotation while that point is above zero height, and otherwise only turns to look at the player
 * once it falls below -5.
 */
using UnityEngine;

public class PlayerCamera : MonoBehaviour {

	private GameObject Player_obj;
	private Vector3 pos =Vector3.zero;
	
	private string sSenceName;
	void Start () {

		Player_obj = GameObject.Find("Player");
		if (Player_obj != null) {
			Debug.Log("Playerなか");
			pos = Player_obj.transform.FindChild ("CameraPos").transform.position;
		}
	}
	void Update () {
		// Player is looked up only once in Start, so without it the camera never moves.
		if (Player_obj == null) {
			return;
		}
		sSenceName=Application.loadedLevelName;
		pos=Player_obj.transform.FindChild("CameraPos").transform.position;
		Debug.Log ("ステージカメラ");
		senceStage();

	}
	void senceStage(){
		Debug.Log("追尾中");
		//追尾
		if (pos.y > 0) {
			pos = Player_obj.transform.FindChild ("CameraPos").transform.position;
			Quaternion rot = Player_obj.transform.rotation;
			// A factor of 5 times deltaTime closes that share of the gap each frame; at 60 frames
			// per second, that is about 8 percent.
			transform.position = Vector3.Lerp (transform.position, pos, 5* Time.deltaTime);
			transform.rotation = Quaternion.Slerp (transform.rotation, rot, 5* Time.deltaTime);
		}
		//見れるよ
		else if (Player_obj.transform.position.y < -5f) {
			transform.LookAt(Player_obj.transform);
		}
	}
	void senceSelect(){
	}
}

/*
 * Pressing Z swaps which of two child minimaps, cMiniMap or gMiniMap, is shown, and ActiveType
 * records the current one.
 */
using UnityEngine;

public class MiniMap : MonoBehaviour {

	GameObject 		ActiveMiniMap;
	CAMERA_KIND		ActiveType;
	void Start () {
			transform.FindChild("gMiniMap").gameObject.SetActive(false);
			ActiveMiniMap =transform.FindChild ("cMiniMap").gameObject;
			// Starts on the character map with gMiniMap hidden, while cMiniMap keeps whatever
			// state the scene gives it.
			ActiveType    =CAMERA_KIND.CHARACTER_MAP;	
	}
	
	void Update () {
				if (Input.GetKeyDown (KeyCode.Z)) {
						ActiveMiniMap.SetActive (false);
						switch (ActiveType) {
						case CAMERA_KIND.CHARACTER_MAP:
								ActiveMiniMap = transform.FindChild ("gMiniMap").gameObject;
								ActiveType    = CAMERA_KIND.GROUND_MAP;	
								break;
						case CAMERA_KIND.GROUND_MAP:
								ActiveMiniMap = transform.FindChild ("cMiniMap").gameObject;
								ActiveType    = CAMERA_KIND.CHARACTER_MAP;	
								break;
						}
						ActiveMiniMap.SetActive (true);
				}	
	}
}

/*
 * Shows only the warrior child picked by the saved PlayerState value and deactivates the other
 * three of Warrior1 to Warrior4 when the component starts.
 */
using UnityEngine;

public class PlayerStateSave : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// A value of N keeps Warrior(N+1), so 2 leaves Warrior3 active. A missing key reads as 0,
		// and values outside 0 to 3 deactivate nothing.
		switch (PlayerPrefs.GetInt ("PlayerState")) {
				case 0:
						transform.FindChild ("Warrior2").gameObject.SetActive(false);
						transform.FindChild ("Warrior3").gameObject.SetActive(false);
						transform.FindChild ("Warrior4").gameObject.SetActive(false);
						break;
				case 1:
						transform.FindChild ("Warrior1").gameObject.SetActive(false);
						transform.FindChild ("Warrior3").gameObject.SetActive(false);
						transform.FindChild ("Warrior4").gameObject.SetActive(false);
						break;
				case 2:
						transform.FindChild ("Warrior1").gameObject.SetActive(false);
						transform.FindChild ("Warrior2").gameObject.SetActive(false);
						transform.FindChild ("Warrior4").gameObject.SetActive(false);
						break;
				case 3:
						transform.FindChild ("Warrior1").gameObject.SetActive(false);
						transform.FindChild ("Warrior2").gameObject.SetActive(false);
						transform.FindChild ("Warrior3").gameObject.SetActive(false);
						break;
				}
		
	
	}
	
	// Update is called once per frame
	void Update () {

	}
}

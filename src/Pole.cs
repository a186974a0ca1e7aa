/*
 * Spins a checkpoint flag. When the Player layer enters its trigger, the flag hides itself and
 * sets appear to false.
 */
using UnityEngine;

public class Pole : MonoBehaviour {
	private static string StageName;
	public bool appear=true;
	private bool bSE_flg;
	void Awake () {
		StageName=Application.loadedLevelName;
		if(appear==false)
			appear=true;
	}
	void Start () {
	
	}
	
	void Update () {
		transform.Rotate (0,0 , 180* Time.deltaTime);
		Debug.Log(StageName);
	}
	void OnTriggerEnter(Collider collision){
		
		if (collision.gameObject.layer == LayerMask.NameToLayer("Player")) {
			Debug.Log("チェックポイント");
			if(AudioManager.Instance!=null)
			{
				// bSE_flg plays the sound only on the first entry, and it is only set when an
				// AudioManager exists.
				if(!bSE_flg)
				{
					AudioManager.Instance.PlaySE("SE_CheckPoint");
					
				}
				bSE_flg=true;

			}
			
			this.renderer.enabled=false;
			appear=false;
		}
	}
}

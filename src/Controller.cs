using UnityEngine;

/// <summary>
/// Moves the player with a CharacterController and handles death, checkpoint respawn and goal
/// contact.
/// </summary>
public class Controller : MonoBehaviour {

	public float speed = 10;
	public float gravity = 20;
	public float rotateSpeed = 0.5f;
	private Vector3 move= Vector3.zero;
	Vector3 Angle=Vector3.zero;

	CharacterController characon;

	private Animator mecanim;
	private bool controllFlg = false;
	private Vector3 cameraPos;
	private string sSenceName;
	private int pointNum;
	private Pole pole ;
	// Use this for initialization
	void Start () {	
		characon = GetComponent<CharacterController> ();
		move = Vector3.zero;
		mecanim = GetComponent<Animator> ();
		sSenceName = Application.loadedLevelName;
	}
	/// <summary>
	/// 動いてるよ
	/// </summary>
	void Update () {
		// A dead player returns to the flag pole only after GameOver's ReStart sets CheckPoint and
		// the pole has been reached (appear false); the respawn clears CheckPoint.
		if(mecanim.GetBool("Death")){
			bool cpflg=false;
			GameObject obj=GameObject.Find("Watchtower_Flag_Pole");
			pole=obj.GetComponent<Pole>();
			cpflg=!pole.appear;
			if(this.gameObject.GetComponent<GameOver>().CheckPoint==true&&cpflg==true){
				mecanim.SetBool("Death",false);
				this.gameObject.GetComponent<GameOver>().CheckPoint=false;
				transform.position=obj.transform.position;
			}
		}
		sSenceName = Application.loadedLevelName;

		Controll ();
		Animation ();
		// Gravity builds up in move.y every frame until Controll overwrites move while the player
		// is grounded.
		move.y -= gravity * Time.deltaTime;	
		characon.Move (move * Time.deltaTime);
	}
	/// <summary>
	/// プレイヤーを動かす
	/// </summary>
	void Controll(){

		//死んだら
		if(mecanim.GetBool("Death")){
			mecanim.SetBool("Run",false);

			Debug.Log("きたって");
			return;
		}
		// Player input is ignored in the Game scene.
		if (sSenceName == "Game") {
			return;
		}else{
			// controllFlg is set during the previous frame's Move on ground contact, so input
			// applies only on frames after touching ground, whatever else the Move touched.
			if(controllFlg){
				Debug.Log("ここにおるよ");
				Angle.y=Input.GetAxis ("Horizontal")*rotateSpeed;
				
				transform.Rotate(Angle);
				// The Vertical axis drives speed and Horizontal only rotates. For example, axis 1
				// at speed 10 moves 10 units per second.
				move.Set (0,0,Input.GetAxis ("Vertical"));
				move = transform.TransformDirection(move);
				move *=speed;
			}
			controllFlg = false;


		}

	}

	/// <summary>
	/// プレイヤーのアニメーションを扱う
	/// </summary>
	void Animation(){
		//死んだら
		if (mecanim.GetBool ("Death")) {
			mecanim.SetBool("Run",false);
			Debug.Log("きたって");
			return ;
		}
		//Animation切り替え矢印キー押したらRunをtrue
		if (Input.GetKey (KeyCode.UpArrow) || Input.GetKey (KeyCode.DownArrow) ) {
			mecanim.SetBool("Run",true);
			Debug.Log("Runきてるよ");

		} else {
			mecanim.SetBool("Run",false);
		}

	}
	/// <summary>
	/// 当たったら
	/// </summary>
	/// <param name="collision">Collision.</param>
	void OnControllerColliderHit(ControllerColliderHit collision){
		Debug.Log ("きてんで");
			if(mecanim.GetBool("Death")){
				// Zeroing here also drops accumulated gravity, so the body stops completely.
				move = Vector3.zero;
				return ;
			}

		

		//怪我した
		if(collision.gameObject.layer==LayerMask.NameToLayer("Trap")){
			Debug.Log("きよったで");
			if(AudioManager.Instance!=null)
			{
				AudioManager.Instance.PlaySE("SE_Down");
			}
			mecanim.SetBool("Death",true);
			
		}
		//ゴールしたら
		if(sSenceName == "Game"){
			// Touching the goal in the Game scene loads Stage1.
			if(collision.gameObject.layer==LayerMask.NameToLayer("Goal")){
				FadeManager.Instance.LoadLevel("Stage1",1);
			}
		}
		//地面についたら
		if (collision.gameObject.layer == LayerMask.NameToLayer ("ground")) {
			controllFlg=true;
			Debug.Log ("地面の上");
		}


		Debug.Log ("きてはるよ");
		
	}

}

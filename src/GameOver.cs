using UnityEngine;

/// <summary>
/// Draws the game-over overlay while the Animator's Death flag is set.
/// </summary>
public class GameOver : MonoBehaviour {
	private Animator mecanim;
	private GUIStyle style;
	private GUIStyle button;
	public bool CheckPoint;
	

	// Use this for initialization
	void Start () {
		style=new GUIStyle();
		button=new GUIStyle();
		style.fontSize=50;
		style.normal.textColor=Color.white;
		button.fontSize=30;

		mecanim=GetComponent<Animator>();
			Debug.Log(mecanim.ToString());
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnGUI(){
		if(mecanim.GetBool("Death")){
			GUI.Label(Rect.MinMaxRect(150,150,250,250),
			          "GAME OVER",style);
			if(GUI.Button(Rect.MinMaxRect(100,250,200,300),"Title")){
				if(AudioManager.Instance!=null)
				{
					AudioManager.Instance.PlaySE("SE_Kettei");
				}
				FadeManager.Instance.LoadLevel("Title",1);
				}
			if(GUI.Button(Rect.MinMaxRect(400,250,500,300),"ReStart")){
				if(AudioManager.Instance!=null)
				{
					AudioManager.Instance.PlaySE("SE_Kettei");
				}
				
				GameObject obj=GameObject.Find("Watchtower_Flag_Pole");
				// If the pole was never reached, the whole stage reloads. Otherwise Controller
				// moves the player to the pole in its next Update and clears CheckPoint.
				if(obj.GetComponent<Pole>().appear==true){
					Application.LoadLevel(Application.loadedLevelName);	
				}else{
					CheckPoint=true;
				}
			}
		}
	}
}

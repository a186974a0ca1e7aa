/*
 * Acts as one of several stage goals. At start it keeps its collider enabled only if its name
 * matches the goal for the saved PlayerState. Each frame it finds the current moving warrior, the
 * child of WarriorOya named by the saved movePlayer string. When that warrior comes within 10
 * units of an enabled goal, the goal loads the next stage and advances PlayerState and movePlayer
 * in PlayerPrefs.
 */
using UnityEngine;

public class goal : MonoBehaviour {
   
    private GameObject player;
    private GameObject movePlayer;
    /// <summary>
    /// Set when a fade load starts and blocks repeat triggers while the fade runs; on the
    /// direct-load path it stays false.
    /// </summary>
    private bool FadeFlg = false;
	// Use this for initialization
	void Start () {
        player = GameObject.Find("WarriorOya");

        // State 0 keeps only Goal2 active, state 1 only Goal3 and state 2 only Goal4. State 3
        // disables every goal, and other values leave the collider on.
        switch (PlayerPrefs.GetInt("PlayerState"))
        {
            case 0:
                if (gameObject.name != "Goal2")
                {
                    gameObject.collider.enabled = false;
                }
                break;
            case 1:
                if (gameObject.name != "Goal3")
                {
                    gameObject.collider.enabled = false;
                }
                break;
            case 2:
                if (gameObject.name != "Goal4")
                {
                    gameObject.collider.enabled = false;
                }
                break;
            case 3:
                gameObject.collider.enabled = false;
                break;
        }
	}
	
	// Update is called once per frame
	void Update () {
        // Read again every frame, so a changed movePlayer takes effect at once.
        string movePlayerName = PlayerPrefs.GetString("movePlayer");
        movePlayer = player.transform.FindChild(movePlayerName).gameObject;
        Debug.Log(movePlayer.name);
        



        // 30 is above the 10-unit threshold, so a goal whose collider is disabled never fires.
        float distance = 30;
	    if(gameObject.collider.enabled)
        {
            distance = Vector3.Distance(gameObject.transform.position, movePlayer.transform.position);
        }

        // Example: in state 1, within 10 units, this loads Stage2 and stores state 2 with Warrior3
        // as the next mover.
        if (Mathf.Abs(distance) < 10 && FadeFlg == false)
        {
            switch (PlayerPrefs.GetInt("PlayerState"))
            {
                case 0:

                    if (SingletonMonoBehaviour<FadeManager>.Instance != null)
                    {
                        SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Stage1", 1.0f);
                        FadeFlg = true;
                    }
                    else
                    {
                        Application.LoadLevel("Stage1");
                    }
                    PlayerPrefs.SetInt("PlayerState", 1);
                    PlayerPrefs.SetString("movePlayer", "Warrior2");
                    break;


                case 1:

                    if (SingletonMonoBehaviour<FadeManager>.Instance != null)
                    {
                        SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Stage2", 1.0f);
                        FadeFlg = true;
                    }
                    else
                    {
                        Application.LoadLevel("Stage2");
                    }
                    PlayerPrefs.SetInt("PlayerState",2);
                    PlayerPrefs.SetString("movePlayer", "Warrior3");
                        break;


                case 2:

                    if (SingletonMonoBehaviour<FadeManager>.Instance != null)
                    {
                        SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Stage3", 1.0f);
                        FadeFlg = true;
                    }
                    else
                    {
                        Application.LoadLevel("Stage3");
                    }
                    PlayerPrefs.SetInt("PlayerState",3);
                    PlayerPrefs.SetString("movePlayer", "Warrior4");


                    break;
            }
        }
	}
}

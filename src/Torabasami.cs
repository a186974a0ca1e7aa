/*
 * The first time a Player-layer collider enters this trigger, it plays the trap sound if an
 * AudioManager exists and sets the Animator's "tora" flag; once that flag is true, later entries
 * do nothing.
 */
using UnityEngine;

public class Torabasami : MonoBehaviour {
    private Animator torabasami;


    private GameObject Player;
	// Use this for initialization
	void Start () {
        torabasami = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
       
	}

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.layer == LayerMask.NameToLayer("Player") && torabasami.GetBool("tora") == false)
        {
            if (AudioManager.Instance != null)
            {
                AudioManager.Instance.PlaySE("SE_Torabasami");
            }
            torabasami.SetBool("tora", true);
        }
        
    }
}

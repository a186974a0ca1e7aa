/*
 * Plays the particle system of the child named "fire" each time a Player-layer collider enters
 * this trigger, and plays the fire sound only on the first entry that finds an AudioManager.
 */
using UnityEngine;

public class fireController : MonoBehaviour
{
    private ParticleSystem par;
    /// <summary>
    /// Set to true after the sound plays, so the sound is played at most once per object.
    /// </summary>
    private bool bSE_Fireflg;

    void Start ()
    {
        Transform fire = gameObject.transform.FindChild("fire");
        if (fire)
        {
            Debug.Log("こどもいた");
            par = fire.particleSystem;
            bSE_Fireflg = false;
        }
    }

    void Update ()
    {

    }

    void OnTriggerEnter (Collider other)
    {
        Debug.Log("いるかい");
        if(other.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            if(!bSE_Fireflg)
            {
                if (AudioManager.Instance != null)
                {
                    AudioManager.Instance.PlaySE("SE_Fire");
                    bSE_Fireflg = true;
                }
            }

            par.Play();
        }
    }
}

/*
 * Ends the game when this body touches ground outside kids mode: it plays the blast sound if one
 * is set, attaches an explosion to the body, and calls GameOver two seconds later.
 */
using UnityEngine;

public class BodyCollisionDetection : MonoBehaviour
{

    public GameController Controller;

    public GameObject ExplosionPrefab;
    private bool isPlaneCrash = false;

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Ground")
        {
            if (!Controller.kidsMode)
            {
                // OnTriggerStay fires every frame of contact, so this flag limits the crash to its
                // first frame.
                if (!isPlaneCrash)
                {
                    if (Controller.SoundMaster.BlastAudioSource)
                    {
                        Controller.SoundMaster.BlastAudioSource.Play();
                    }
                    isPlaneCrash = true;
                    GameObject explosion = (GameObject)Instantiate(ExplosionPrefab, transform.position, transform.rotation);
                    explosion.transform.parent = transform;
                    Invoke("PlaneCrashed", 2);
                }
            }
        }

    }

    private void PlaneCrashed()
    {
        Controller.GameOver();
    }
}

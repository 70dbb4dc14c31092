/*
 * Watches the plane's trigger contacts. In challenge mode, a slow plane still flagged as taken off
 * that overlaps an airport trigger counts as a landing there. Outside kids mode, touching the
 * ground starts a one-time crash that ends the game two seconds later.
 */
using UnityEngine;
using UnitySampleAssets.Vehicles.Aeroplane;

public class PlaneCollision : MonoBehaviour {

	public AeroplaneController planeController;
	public GameController Controller;
	public GameObject ExplosionPrefab;
	private bool isPlaneCrash = false;


	// OnTriggerStay
	void OnTriggerStay (Collider other) {
		if (Controller.challengeMode) {
			// A ForwardSpeed of 3 or less counts as touchdown, and airportNo is the tag's digit
			// plus one, so Airport1 sets 2. Clearing isTakeOff and retagging the trigger "Visited"
			// stop later stay frames from landing again.
			if (other.tag == "Airport0" && planeController.ForwardSpeed <= 3f && planeController.isTakeOff) {
				print ("Landed ......");
				Controller.airportNo = 1;
				Controller.Landing ();
				planeController.isTakeOff = false;
				other.tag = "Visited";
			}
			if (other.tag == "Airport1" && planeController.ForwardSpeed <= 3f && planeController.isTakeOff) {
				print ("Landed ......");
				Controller.airportNo = 2;
				Controller.Landing ();
				planeController.isTakeOff = false;
				other.tag = "Visited";
			}
			if (other.tag == "Airport2" && planeController.ForwardSpeed <= 3f && planeController.isTakeOff) {
				print ("Landed ......");
				Controller.airportNo = 3;
				Controller.Landing ();
				planeController.isTakeOff = false;
				other.tag = "Visited";
			}
		}
		if (other.tag == "Ground" && !Controller.kidsMode && !isPlaneCrash) {
			// This flag stops repeated OnTriggerStay calls from spawning more explosions or
			// scheduling GameOver again.
			isPlaneCrash = true;
			if(Controller.SoundMaster.BlastAudioSource)
			{
				Controller.SoundMaster.BlastAudioSource.Play();
			}
			GameObject explosion = (GameObject)Instantiate (ExplosionPrefab,transform.position,transform.rotation);
			explosion.transform.parent = this.transform;
				Invoke("PlaneCrashed",2f);
		}
	}
	void PlaneCrashed()
	{
		Controller.GameOver ();
	}
}

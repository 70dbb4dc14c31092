/*
 * Each handler waits two seconds through Invoke before calling GameController. Ready and
 * ReadyAgain hand flight control to the user, and Landed starts passenger departure.
 */
using UnityEngine;

public class PlaneRecever : MonoBehaviour {

	public GameController Controller;

	void Ready()
	{
		Invoke ("ReadyforFlight", 2f);
		print ("ready.......");
	}

	void ReadyforFlight()
	{
		Controller.ReadyforFlightControllShiftedtoUser ();
	}

	void Landed()
	{
		Invoke ("ReadyforLanding", 2f);
		print ("Landing.......");
	}

	void ReadyforLanding()
	{
		Controller.DeparturePassengers ();
	}

	void ReadyAgain()
	{
			Invoke ("ReadyforFlightAgain", 2f);
			print ("ready.......");
	}

	void ReadyforFlightAgain()
	{
		Controller.ReadyforFlightControllShiftedtoUser ();
	}
}

using UnityEngine;

public class PauseScreenAd : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Asks for the pause ad once, when this object starts.
		AdInitializer.ShowGamePausedAdd ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

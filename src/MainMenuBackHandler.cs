using UnityEngine;

public class MainMenuBackHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Escape, the Android back key, is only logged here.
		if( Input.GetKeyDown( KeyCode.Escape ) ) {
			Debug.Log("mainmenu Back");
			Debug.Log("mainmenu Back 2");
		}
	}
}

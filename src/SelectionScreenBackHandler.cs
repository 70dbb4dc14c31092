using UnityEngine;

public class SelectionScreenBackHandler : MonoBehaviour {

	public string MainMenuSceneName = "MainMenu";

	// Use this for initialization
	void Start () {
		AdInitializer.ShowBannerView();
	}
	
	// Update is called once per frame
	void Update () {
		// Escape returns to MainMenuSceneName and then asks for an interstitial ad.
		if( Input.GetKeyDown( KeyCode.Escape ) ) {
				Debug.Log("selectionscene Back1 ");
			Application.LoadLevel(MainMenuSceneName);
			AdInitializer.ShowRandomIntertetial();
				Debug.Log("selectionscene Back 2");
		}
	}
}

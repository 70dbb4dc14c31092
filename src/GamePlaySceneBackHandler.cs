using UnityEngine;

public class GamePlaySceneBackHandler : MonoBehaviour 
{
    public string SelectionSceneName = "LevelSelection";

	// Use this for initialization
	void Start () 
    {
        AdInitializer.HideBannerView();

	}
	
	// Update is called once per frame
	void Update () 
    {
        // Escape is also the Android back button; it returns to SelectionSceneName and shows an
        // interstitial ad.
        if (Input.GetKeyDown (KeyCode.Escape))
        {
			Debug.Log("GamePlay Back");
            Application.LoadLevel (SelectionSceneName);
			AdInitializer.ShowRandomIntertetial();
			Debug.Log("GamePlay Back 2");
        }
	}
}

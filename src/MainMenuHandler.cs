using UnityEngine;

public class MainMenuHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void LoadAdsTestSceneWithLoadingScreen()
	{
		// Loads through OBROVIKApplication rather than Application.LoadLevel directly.
		OBROVIKApplication.LoadLevel ("AdsTestScene");
	}

	// Update is called once per frame
	void Update () {
	
	}
}

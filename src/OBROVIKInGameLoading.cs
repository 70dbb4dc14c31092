using UnityEngine;

public class OBROVIKInGameLoading : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        // Loads the scene name stored by OBROVIKApplication.LoadLevel.
        Application.LoadLevel(PlayerPrefs.GetString("OBROVIKSceneToLoadName"));



	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}

using UnityEngine;

public class OBROVIKStartLoading : MonoBehaviour {

    public string SceneToLoad = "MainMenu";
    public float AnimationTime = 1;

	// Use this for initialization
	void Start () 
    {
		// Waits 0.2 seconds beyond AnimationTime before loading SceneToLoad.
		Invoke("StartLoading", AnimationTime +0.2f);
	}
	void StartLoading()
    {
        Application.LoadLevel(SceneToLoad);
    }
	// Update is called once per frame
	void Update () 
    {
	
	}
}

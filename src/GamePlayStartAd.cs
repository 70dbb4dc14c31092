using UnityEngine;

/// <summary>
/// Requests the gameplay-start ad when its object starts.
/// </summary>
public class GamePlayStartAd : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        AdInitializer.ShowGamePlayStartAdd();
    }
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}

using UnityEngine;

/// <summary>
/// Logs when its object starts; does nothing else.
/// </summary>
public class GameFailScreenAd : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
        Debug.Log("Start Start Start Game Fail Start");
	}
	
	// Update is called once per frame
	void Update () 
    {
		
	}


}

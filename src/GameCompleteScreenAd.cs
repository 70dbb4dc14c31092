using UnityEngine;

/// <summary>
/// Holds no state; its Start and Update hooks do nothing.
/// </summary>
public class GameCompleteScreenAd : MonoBehaviour {
	// Use this for initialization
	public GameCompleteScreenAd() {
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

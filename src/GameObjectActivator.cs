using UnityEngine;

/// <summary>
/// Activates GO Time seconds after this component starts; with no GO assigned nothing is scheduled.
/// </summary>
public class GameObjectActivator : MonoBehaviour 
{
    public GameObject GO;
    public float Time;

	// Use this for initialization
	void Start () 
    {
        if (GO != null)
        {
            Invoke("ActivateGO", Time);
        }
	}
    void ActivateGO()
    {
        GO.SetActive(true);
    }
	// Update is called once per frame
	void Update () 
    {
		
	}
}

/*
 * Main menu: resets time scale and hides the loading overlay on start; Play shows it and loads
 * mode selection.
 */
using UnityEngine;
 



public class MMController : MonoBehaviour 

{

    public GameObject Loading;
    public SoundController SoundMaster;

	

	void Start () 

    {
        Time.timeScale = 1;
        Loading.SetActive(false);
		

	}



    public void Play()

    {
        Loading.SetActive(true);
        if (SoundMaster.ButtonAudioSource)
        {
            SoundMaster.ButtonAudioSource.Play();
        }
		Application.LoadLevel ("ModeSelection");
    }

  

}

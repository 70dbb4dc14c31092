/*
 * Runs a game-mode selection screen. The chosen mode index is stored in PlayerPrefs under
 * "ModeNum", shown by enabling the matching modeSelImages entry, and used to pick the button
 * shown: Next for mode 0, which goes to LevelSelection, or Play for other modes, which loads
 * GamePlay. Start restores the saved mode, and each click plays the button sound when one is
 * assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class MSController : MonoBehaviour {


	void Start () 
	{
		Time.timeScale = 1;
		// GetInt returns 0 for a missing key, so a zero flag marks the first launch and the saved
		// mode is seeded to 0.
		if(PlayerPrefs.GetInt("MSFirstTime")== 0)
		{
			PlayerPrefs.SetInt("MSFirstTime",1);
			PlayerPrefs.SetInt("ModeNum",0);
		}
		selNum = PlayerPrefs.GetInt("ModeNum");
		// Start goes through RefreshSelection, so the button sound also plays when the screen
		// opens.
		RefreshSelection (selNum);
		Loading.SetActive(false);
	}
	//connection
	public GameObject Loading;
	public SoundController SoundMaster;
	public GameObject NextB,PlayB;

	public void ChallengeMode()
	{
		RefreshSelection(0);
	}

	public void FreeMode()
	{
		RefreshSelection(1);
	}

	public void KidsMode()
	{
		RefreshSelection(2);
	}


	public GameObject[] modeSelImages;
	int selNum;

	void RefreshSelection(int modeNo)
	{
		if(SoundMaster.ButtonAudioSource)
		{
			SoundMaster.ButtonAudioSource.Play();
		}

		PlayerPrefs.SetInt("ModeNum",modeNo);
		selNum = PlayerPrefs.GetInt("ModeNum");

		// A modeNo in range leaves exactly one image enabled, while one at or past
		// modeSelImages.Length hides them all.
		for(int i = 0; i <modeSelImages.Length; i++)
		{
			if(i == selNum){modeSelImages[i].SetActive(true);}
			else{modeSelImages[i].SetActive(false);}
		}

		// For example, selNum 2 shows Play and hides Next, and selNum 0 does the reverse.
		if(selNum>0)
		{
			NextB.SetActive(false);PlayB.SetActive(true);
		}
		else
		{
			NextB.SetActive(true);PlayB.SetActive(false);
		}
	}

	public void NEXTClick()
	{
		if(SoundMaster.ButtonAudioSource)
		{
			SoundMaster.ButtonAudioSource.Play();
		}
		Loading.SetActive(true);

			Application.LoadLevel("LevelSelection");
			Debug.Log ("Challenge");
		
	}

	public void PLAYClick()
	{
		if(SoundMaster.ButtonAudioSource)
		{
			SoundMaster.ButtonAudioSource.Play();
		}
		Loading.SetActive(true);

		selNum = PlayerPrefs.GetInt("ModeNum"); 

		// Both branches load GamePlay and differ only in the logged message.
		if(selNum == 1)
		{
			Application.LoadLevel("GamePlay");
			Debug.Log ("FreeMode");
		}
		else
		{
			Application.LoadLevel("GamePlay");
			Debug.Log ("KidsMode");
		}
	
	}

	public void BACKClick()
	{
		if(SoundMaster.ButtonAudioSource)
		{
			SoundMaster.ButtonAudioSource.Play();
		}
		Loading.SetActive(true);

		Application.LoadLevel("MainMenu");
	}

}

/*
 * Runs the level-selection screen. It loads the saved level and unlocked count from PlayerPrefs,
 * marks each level button as locked or selected, and loads the gameplay scene for the chosen
 * level. GameConstants.LockFrom holds the unlocked count: index i is locked when i >= LockFrom.
 */
using UnityEngine;
using UnityEngine.UI;

public class LSController : MonoBehaviour 
{
    public Image levelTxt;
	private int levelCount ;
    public GameObject lockimage;
    public GameObject[] Levels;
    public GameObject[] LevelsAnimImages;
    public GameObject LockDialog;
    private bool isSelectedHoverChange ;
    public GameObject Loading;



    public SoundController SoundMaster;

	// Use this for initialization
	void Start () 
    {
        Time.timeScale = 1;
        GameConstants.levelNo = PlayerPrefs.GetInt("LevelNum");
        // A missing or zero LockFrom is saved as 1, so level index 0 is always unlocked.
        if (PlayerPrefs.GetInt("LockFrom") == 0)
        {
            PlayerPrefs.SetInt("LockFrom", 1);
        }
        GameConstants.LockFrom = PlayerPrefs.GetInt("LockFrom");
        if (LockDialog)
        {
            LockDialog.SetActive(false);
        }
        LockedLevels();
        Loading.SetActive(false);
        ManageLevels();
	}

	/// <summary>
	/// Stores the pressed index for ManageLevels, which opens the lock dialog when that index is
	/// locked: with LockFrom 2, pressing index 3 shows the dialog.
	/// </summary>
	public void UpdateLevelImage(int num)
    {
        SoundMaster.ButtonAudioSource.Play();
        levelCount = num;
		ManageLevels ();



	}

	private void ManageLevels()
	{
        
		if (levelCount >= GameConstants.LockFrom) 
        {
            LockDialog.SetActive(true);
		} 
	}
	public void PlayClick ()
	{
        SoundMaster.ButtonAudioSource.Play();
        Loading.SetActive(true);
        Debug.Log("level no " + GameConstants.levelNo);
        Application.LoadLevel("GamePlay");
	}

    public void BackClick()
    {
        SoundMaster.ButtonAudioSource.Play();
        Loading.SetActive(true);
        Application.LoadLevel("ModeSelection");

    }
    /// <summary>
    /// Child 2 of a button is switched on when the level is locked. Child 0 and the matching anim
    /// image are switched on only for the saved level.
    /// </summary>
    void LockedLevels()
    {
        for (int i = 0; i < Levels.Length; i++)
        {
            if (i >= GameConstants.LockFrom)
            {
                Levels[i].transform.GetChild(2).gameObject.SetActive(true);
            }
            else
           {
               Levels[i].transform.GetChild(2).gameObject.SetActive(false);
           }
            if (i == GameConstants.levelNo)
            {
                Levels[i].transform.GetChild(0).gameObject.SetActive(true);
                LevelsAnimImages[i].SetActive(true);
            }
            else
            {
                Levels[i].transform.GetChild(0).gameObject.SetActive(false);
                LevelsAnimImages[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Every press highlights the pressed button. Only an unlocked level changes levelNo and saves
    /// it; a locked one keeps the previous choice. Other buttons lose their highlight while
    /// isSelectedHoverChange is false.
    /// </summary>
    public void LevelBPressed(int LNo)
    {
        SoundMaster.ButtonAudioSource.Play();
        UpdateLevelImage(LNo);
        for (int i = 0; i < Levels.Length; i++)
        {
            if (i == LNo)
            {
                LevelsAnimImages[i].SetActive(true);
                // Reads the lock state that LockedLevels set through child 2.
                if (Levels[i].transform.GetChild(2).gameObject.activeSelf)
                {
                    Levels[i].transform.GetChild(0).gameObject.SetActive(true);
                }
                else
                {
                    Levels[i].transform.GetChild(0).gameObject.SetActive(true);
                    GameConstants.levelNo = LNo;
                    PlayerPrefs.SetInt("LevelNum", LNo);
                }
            }
            else if (!isSelectedHoverChange)
            {
                Levels[i].transform.GetChild(0).gameObject.SetActive(false);
                LevelsAnimImages[i].SetActive(false);
            }
        }
        Debug.Log("selectedlevelNo " + GameConstants.levelNo);
    }
    public void OkUnlockDialog()
    {
        SoundMaster.ButtonAudioSource.Play();
        LockDialog.SetActive(false);
        // Redrawing resets the highlights to the saved levelNo, clearing the highlight on the
        // locked button that was pressed.
        LockedLevels();
    }
}

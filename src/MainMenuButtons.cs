/*
 * Forwards each main-menu social and store button click to AdInitializer, and decides on entry
 * whether to show a rate-us dialogue.
 */
using UnityEngine;

public class MainMenuButtons : MonoBehaviour {

	public GameObject RateusDialogue;

	void Start () {
		if (RateusDialogue == null) {
			RateusDialogue = GameObject.Find("RateUsDialogue");
		}
		// The dialogue is hidden first, so it appears only when chosen below.
		CloseRateUs ();

		bool rateusShow = false;
		// The count is read before it is incremented, so the first visit (count 0) never shows it,
		// and the dialogue then appears at counts 1, 3, 6, 9 and so on.
		if (OBROVIKApplication.MainMenuDisplayCount > 0) {
			if (OBROVIKApplication.MainMenuDisplayCount == 1) {
				rateusShow = true;
			}else if(OBROVIKApplication.MainMenuDisplayCount % 3 == 0){
				rateusShow = true;
			}
		}
		if(rateusShow){
				RateusDialogue.SetActive(true);
			}
		OBROVIKApplication.MainMenuDisplayCount++;
	}

	public void CloseRateUs(){
		RateusDialogue.SetActive(false);
	}

	public void MoreAppsButtonClick()
	{
		AdInitializer.MoreAppsButtonPress ();
	}

	public void RateUsButtonClick()
	{
		AdInitializer.RateUsButtonPress ();
	}	
	public void FBButtonClick()
	{
		AdInitializer.FBButtonClick ();
	}
	public void TwitterButtonClick()
	{
		AdInitializer.TwitterButtonClick ();
	}
	public void GPlusButtonClick()
	{
		AdInitializer.GPlusButtonClick ();
	}

	void Update () {
	
	}
}

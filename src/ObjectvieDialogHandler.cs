/*
 * Hides the dialog after Duration seconds and, only on the first run recorded in PlayerPrefs,
 * shows the hand for six seconds.
 */
using UnityEngine;

public class ObjectvieDialogHandler : MonoBehaviour
{
    public GameObject Dialog;
    public GameObject hand;
    public float Duration = 10f;

    void Start ()
    {
        if (hand)
          hand.SetActive(false);
        Invoke ("End", Duration);
        // Setting FirstTimeHand to 1 here keeps the hand hidden on every later Start.
        if (hand && PlayerPrefs.GetInt ("FirstTimeHand") == 0) {
            PlayerPrefs.SetInt ("FirstTimeHand", 1);
            hand.SetActive (true);
            Invoke ("handEnd", 6f);
        }
    }

    public void End()
    {
        if (Dialog.activeSelf)
        {
            Dialog.SetActive(false);
        }
    }

    public void handEnd()
    {
        if (hand)
            if (hand.activeSelf)
                hand.SetActive(false);
    }
}

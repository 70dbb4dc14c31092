/*
 * Relays StartBoarding to the assigned GameController, which starts passenger boarding.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour
{
    public GameController Controller;
    void StartBoarding()
    {
        Controller.StartBoardingPassengers();
    }


}

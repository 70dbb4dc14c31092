/*
 * Runs one gameplay scene. It reads the chosen mode from PlayerPrefs, switches every animation,
 * camera and UI object off, then starts that mode. In challenge mode the level moves through these
 * states in order: boarding, boarding passengers, departure, user flight, landing and landed
 * passengers. Each step turns one animation object off and the next on, using either the stair set
 * or the tunnel set, picked at random once at the start. A step is advanced by an outside call, an
 * Invoke timer, or SkipButton, which acts on whichever state flag is set. LateUpdate redraws the
 * distance, altitude and speed instruments every frame, while the pause, speed and scene buttons
 * drive Time.timeScale.
 */
using UnityEngine;
using System;
using UnitySampleAssets.CrossPlatformInput;
using UnitySampleAssets.Vehicles.Aeroplane;
using UnityEngine.UI;
public class GameController : MonoBehaviour
{

    /// <summary>
    /// Selects which approach object, start transform and distance target are used. Only the values
    /// 1, 2 and 3 match a branch; any other value makes those steps do nothing.
    /// </summary>
    public  int airportNo = 1;
    /// <summary>
    /// Set once in StartGameAnimation. Every later step reads it, so boarding, departure and
    /// landing all stay in the same stair or tunnel set.
    /// </summary>
    private bool isFromStairs;


    public SoundController SoundMaster;

    /// <summary>
    /// Set in DeparturePassengers when a connecting flight begins.
    /// ReadyforFlightControllShiftedtoUser needs both this and the level's isConnectingFlight to
    /// take the connecting-flight branch.
    /// </summary>
    private bool connectedFlightEnable;
    /// <summary>
    /// Set once the connecting flight has been handed to the player, so the next
    /// DeparturePassengers call ends the level instead of looping again.
    /// </summary>
    private bool noMoreFlights;
    public ButtonHandler ControlHandler;
    /// <summary>
    /// Altitude that turns the small needle one full circle: with 10, an altitude of 10 gives 360
    /// degrees.
    /// </summary>
    public float MaxAltitudeSmallNeedle = 10f;
    public float MaxAltitudeLargeNeedle = 100f;
    /// <summary>
    /// Forward speed that swings the speed needle through 180 degrees.
    /// </summary>
    public float MaxSpeedNeedle = 10f;
    //****************************
    //GameObject Animation
    //****************************
    public GameObject stairDeparture;
    public GameObject stairBoarding;
    public GameObject stairBoardingPassengers;
    public GameObject stairLanded;
    public GameObject stairLandedPassengers;
    public GameObject stairDepartureConectingFlight;

    public GameObject tunnelDeparture;
    public GameObject tunnelBoarding;
    public GameObject tunnelBoardingPassengers;
    public GameObject tunnelLanded;
    public GameObject tunnelLandedPassengers;
    public GameObject tunnelDepartureConectingFlight;

    //****************************
    //Plane Controllers 
    //****************************

    public GameObject PlaneController;
    public GameObject moveToAirport1toTunnelL;
    public GameObject moveToAirport2toTunnelL;
    public GameObject moveToAirport3toTunnelL;
	public GameObject airport1;
	public GameObject airport2;
	public GameObject airport3;
	public GameObject plane;
    public GameObject planeObj;
    public GameObject planePos1;
    public GameObject planePos2;
    public GameObject planePos3;
    public Text distanceText;
    public GameObject UI;
    public GameObject skip;
    public Text AltitudeText;
    public Text SpeedText;
    public AeroplaneController planeController;
    public RectTransform SpeedNeedle;
    public RectTransform NeedleSmall;
    public RectTransform NeedleLarge;
    public Image gSpeedImage;
    public GameObject gSpeedObject;

    /// <summary>
    /// State flags for the challenge sequence. SkipButton tests them in a fixed order and acts only
    /// on the first one that is true.
    /// </summary>
    private bool isBoarding;
    private bool isBoardingPassengers;
    private bool isDeparture;

    private bool isLanding;
    private bool isLandingPassengers;

    /// <summary>
    /// Game-speed multiplier, cycled 1, 2, 3.5 by GameSpeed. Resumed and CameraButton copy it back
    /// into Time.timeScale.
    /// </summary>
    private float gSpeed = 1;
    public bool challengeMode;
    public bool freeMode;
    public bool kidsMode;

    private bool isControllerCamera;
    public GameObject MainCamera;
    public GameObject ControllerCamera;
    public GameObject PassengerCamera;
    public GameObject PassengerCameraButton;

    public Camera pCamera;

	public Camera innerCamera;

    private bool isPassengerCamera;

    public GameObject MapCamera;
    
    public GameObject pauseController;
    public GameObject GCompleteController;
    public GameObject GOverController;

    public LevelInfo LevelDetails;

    /// <summary>
    /// One object per level, indexed by GameConstants.levelNo in initLevels.
    /// </summary>
    public GameObject[] LevelArr;

    public GameObject StartObjective;

    public GameObject StartFlightObjective;

    public GameObject EndObjective;

    public GameObject ConectingFlightObjective;

    public ButtonHandler BreakController;


	// Use this for initialization
	void Start ()
    {

        // Must run first, because it sets the mode flags tested below; at most one flag ends up
        // true, so at most one init runs.
        DefaultInitializationValues();

        if (challengeMode)
        {
            initChallengeMode();  
        }
        if (freeMode)
        {
            initFreeMode();
        }

        if (kidsMode)
        {
            initKidsMode();
        }
       
	}
    private void DefaultInitializationValues()
    {
        challengeMode = false;
        freeMode = false;
        kidsMode = false;

        // GetInt returns 0 for a missing key, so with nothing saved the scene starts in challenge
        // mode. A value outside 0 to 2 sets no mode, and no init runs.
        int ModeNo = PlayerPrefs.GetInt("ModeNum");
         
        if (ModeNo == 0)
        {
            Debug.Log("challengeMode");
            challengeMode = true;
        }
        if (ModeNo == 1)
        {
            Debug.Log("freeMode");
            freeMode = true;
        }
        if (ModeNo == 2)
        {
            Debug.Log("kidsMode");
            kidsMode = true;
        }

        distanceText.text = "0";
        SpeedText.text = "0";
        AltitudeText.text = "0";

        gSpeed = 1;
        // Time.timeScale is global and survives scene loads, so this clears a 0 left by GameOver
        // or Paused, or a speed-up from GameSpeed.
        Time.timeScale = gSpeed;

        // Sprite gs2 marks speed 1, matching the last branch of GameSpeed.
        gSpeedImage.sprite = Resources.Load("New 2d/gameplay/x2/gs2", typeof(Sprite)) as Sprite;  


        // Everything starts inactive; each mode's init switches on only what it uses.
        PlaneController.SetActive(false);

        stairBoarding.SetActive(false);
        stairBoardingPassengers.SetActive(false);
        stairDeparture.SetActive(false);
        stairLanded.SetActive(false);
        stairLandedPassengers.SetActive(false);

        tunnelDeparture.SetActive(false);
        tunnelBoarding.SetActive(false);

        tunnelLanded.SetActive(false);
        tunnelLandedPassengers.SetActive(false);
        tunnelBoardingPassengers.SetActive(false);

        moveToAirport1toTunnelL.SetActive(false);
        moveToAirport2toTunnelL.SetActive(false);
        moveToAirport3toTunnelL.SetActive(false);

        UI.SetActive(false);
        skip.SetActive(true);

        isControllerCamera = false;

        ControllerCamera.SetActive(false);
        PassengerCameraButton.SetActive(false);
        PassengerCamera.SetActive(false);
        MapCamera.SetActive(false);

        pauseController.SetActive(false);

        GCompleteController.SetActive(false);
        GOverController.SetActive(false);

    }
    private void initChallengeMode()
    {
        // A missing key gives level 0.
        GameConstants.levelNo = PlayerPrefs.GetInt("LevelNum");
        // initLevels has to set LevelDetails before any later step reads isConnectingFlight or
        // AirPorts.
        initLevels();
        StartGameAnimation();

        StartObjective.SetActive(false);
        StartFlightObjective.SetActive(false);
        EndObjective.SetActive(false);
        ConectingFlightObjective.SetActive(false);

        // Invoke runs on scaled time, so the dialog appears after 2 game seconds. SkipButton
        // cancels it if pressed first.
        Invoke("StartObjectiveDialog", 2);
    }
    void StartObjectiveDialog()
    {
        StartObjective.SetActive(true);
    }
    void StartFlightObjectiveDialog()
    {
        StartFlightObjective.SetActive(true);
    }
    void EndObjectiveDialog()
    {
        EndObjective.SetActive(true);
    }

    void ConectingFlightObjectiveDialog()
    {
        ConectingFlightObjective.SetActive(true);
    }

    /// <summary>
    /// Activates only the entry at levelNo and caches its LevelInfo. If levelNo is outside the
    /// array, every entry is hidden and LevelDetails keeps whatever was assigned before.
    /// </summary>
    private void initLevels()
    {
        for (int i = 0; i < LevelArr.Length; i++)
        {
            if (i == GameConstants.levelNo)
            {
                LevelArr[i].SetActive(true);
                LevelDetails = LevelArr[i].GetComponent<LevelInfo>();
            }
            else
            {
                LevelArr[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Free mode skips the boarding sequence and gives flight control at once, with the game-speed
    /// button hidden; initKidsMode does the same steps.
    /// </summary>
    private void initFreeMode()
    {
        UI.SetActive(true);
        skip.SetActive(false);
        PlaneController.SetActive(true);
        MapCamera.SetActive(true);
        isControllerCamera = true;
        MainCamera.SetActive(false);
        ControllerCamera.SetActive(true);
        gSpeedObject.SetActive(false);

        PassengerCameraButton.SetActive(true);
        PassengerCamera.SetActive(true);

    }
    private void initKidsMode()
    {
        UI.SetActive(true);
        skip.SetActive(false);
        PlaneController.SetActive(true);
        MapCamera.SetActive(true);
        isControllerCamera = true;
        MainCamera.SetActive(false);
        ControllerCamera.SetActive(true);
        gSpeedObject.SetActive(false);

        PassengerCameraButton.SetActive(true);
        PassengerCamera.SetActive(true);
    }
    private void StartGameAnimation()
    {
        isBoarding = true;
        // The integer Range excludes its upper bound and returns 0 to 3, so 0 or 1 picks stairs
        // and 2 or 3 picks the tunnel: even odds.
        int randomNum = UnityEngine.Random.Range(0,4);
        if (randomNum == 0 || randomNum == 1)
        {
            isFromStairs = true;
            stairBoarding.SetActive(true);
        }
        else
        {
            isFromStairs = false;
            tunnelBoarding.SetActive(true);
        }
        
    }
    /// <summary>
    /// Public so the boarding animation's end can call it from outside; SkipButton also calls it
    /// while isBoarding is set.
    /// </summary>
    public void  StartBoardingPassengers()
    {
        isBoarding = false;
        isBoardingPassengers = true;
        if (isFromStairs)
        {
            stairBoarding.SetActive(false);
            stairBoardingPassengers.SetActive(true);
        }
        else
        {
            tunnelBoarding.SetActive(false);
            tunnelBoardingPassengers.SetActive(true);
        }
        
        // BoardingEnd runs after 20 game seconds. SkipButton calls BoardingEnd itself and then
        // cancels this Invoke so it does not run a second time.
        Invoke("BoardingEnd", 20f);
    }
    private void BoardingEnd()
    {
        isBoardingPassengers = false;
        isDeparture = true;
        if (isFromStairs)
        {
            stairBoardingPassengers.SetActive(false);
            stairDeparture.SetActive(true);
        }
        else
        {
            tunnelBoardingPassengers.SetActive(false);
            tunnelDeparture.SetActive(true);
        }
        
    }

    /// <summary>
    /// Gives flight control to the player. It runs from outside when departure ends, or from
    /// SkipButton while isDeparture is set. On the connecting-flight pass it hides the connecting
    /// departure object and moves the plane to the start transform for the current airportNo.
    /// </summary>
    public void ReadyforFlightControllShiftedtoUser()
    {
        isDeparture = false;

        Invoke("StartFlightObjectiveDialog", 0.5f);

        if (LevelDetails.isConnectingFlight && connectedFlightEnable)
        {
            if (isFromStairs)
            {
                stairDepartureConectingFlight.SetActive(false);
            }
            else
            {
                tunnelDepartureConectingFlight.SetActive(false);
            }
            Debug.Log("airportNo " + airportNo);
            if (airportNo == 1)
            {
                planeObj.transform.position = planePos1.transform.position;
                planeObj.transform.rotation = planePos1.transform.rotation;
            }
            if (airportNo == 2)
            {
                planeObj.transform.position = planePos2.transform.position;
                planeObj.transform.rotation = planePos2.transform.rotation;
            }
            if (airportNo == 3)
            {
                planeObj.transform.position = planePos3.transform.position;
                planeObj.transform.rotation = planePos3.transform.rotation;
            }
            // From now on DeparturePassengers takes its ending branch instead of starting another
            // flight.
            noMoreFlights = true;
        }
        else
        {
            if (isFromStairs)
            {
                stairDeparture.SetActive(false);
            }
            else
            {
                tunnelDeparture.SetActive(false);
            }
            
        }

        
        
        // Common to both branches: show the flight UI, map and controller camera, and hide the
        // main camera and skip button.
        UI.SetActive(true);
        skip.SetActive(false);
        PlaneController.SetActive(true);
        MapCamera.SetActive(true);
        isControllerCamera = true;
        MainCamera.SetActive(false);
        ControllerCamera.SetActive(true);
        gSpeedObject.SetActive(true);
        PassengerCameraButton.SetActive(true);
        PassengerCamera.SetActive(true);
    }


    /// <summary>
    /// Only challenge mode reacts, starting GoforLand after 1.5 game seconds; the other modes just
    /// log.
    /// </summary>
    public void Landing()
    {

        if (challengeMode)
        {

            Invoke("GoforLand", 1.5f);
        }
        else if (freeMode)
        {
            Debug.Log("Free Mode ..........");
        }
        else
        {
            Debug.Log("Kids Mode ..........");
        }
        
       
    }
    /// <summary>
    /// Invoked by DeparturePassengers for a connecting flight. It hides the approach object, plays
    /// the connecting departure and takes control away again, showing skip. SkipButton tests
    /// isDeparture before isLanding, so skip leads back to ReadyforFlightControllShiftedtoUser.
    /// </summary>
    private void FlightAgain()
    {
        isDeparture = true;
        if (isFromStairs)
        { 
            stairDepartureConectingFlight.SetActive(true);
        }
        else
        {
            tunnelDepartureConectingFlight.SetActive(true);
        }

        if (airportNo == 1)
        {
            moveToAirport1toTunnelL.SetActive(false);

        }
        else if (airportNo == 2)
        {
            moveToAirport2toTunnelL.SetActive(false);
        }
        else if (airportNo == 3)
        {
            moveToAirport3toTunnelL.SetActive(false);
        }

        UI.SetActive(false);
        PlaneController.SetActive(false);
        MapCamera.SetActive(false);
        isControllerCamera = false;
        MainCamera.SetActive(false);
        ControllerCamera.SetActive(false);

        PassengerCameraButton.SetActive(false);
        PassengerCamera.SetActive(false);
        skip.SetActive(true);
        gSpeedObject.SetActive(true);


    }

    /// <summary>
    /// Takes control from the player and starts the approach object for airportNo; isLanding makes
    /// SkipButton call DeparturePassengers.
    /// </summary>
    private void GoforLand()
    {

        Debug.Log("Challenge Mode ..........");
        
        PassengerCameraButton.SetActive(false);
        PlaneController.SetActive(false);
        UI.SetActive(false);
        skip.SetActive(true);
        isLanding = true;

        MapCamera.SetActive(false);
        if (airportNo == 1)
        {
            moveToAirport1toTunnelL.SetActive(true);

        }
        else if (airportNo == 2)
        {
            moveToAirport2toTunnelL.SetActive(true);
        }
        else if (airportNo == 3)
        {
            moveToAirport3toTunnelL.SetActive(true);
        }
        
    }
    /// <summary>
    /// On a connecting-flight level, the first call activates AirPorts[2] and schedules
    /// FlightAgain. Otherwise it hides all three approach objects, shows the landed passengers and
    /// schedules GameCompleted after 15 seconds.
    /// </summary>
    public void DeparturePassengers()
    {

        if (challengeMode)
        {

            if (LevelDetails.isConnectingFlight && !noMoreFlights)
            {
                if (LevelDetails.isConnectingFlight)
                {
                    // Needs at least three entries in AirPorts.
                    LevelDetails.AirPorts[2].SetActive(true);
                    BreakController.SetUpState("Fire1");
                }
                else
                {
                    LevelDetails.AirPorts[2].SetActive(false);  
                }

                connectedFlightEnable = true;
                Invoke("FlightAgain", 1.5f);
                Invoke("ConectingFlightObjectiveDialog", 0.5f);
            }
            else
            {

                Invoke("EndObjectiveDialog", 0.5f);

                isLanding = false;
                isLandingPassengers = true;
                Debug.Log("KIS ME HA 5..........");
                moveToAirport1toTunnelL.SetActive(false);
                Debug.Log("KIS ME HA 4 ..........");
                moveToAirport2toTunnelL.SetActive(false);
                Debug.Log("KIS ME HA 3 ..........");
                moveToAirport3toTunnelL.SetActive(false);
                if (isFromStairs)
                {
                    Debug.Log("KIS ME HA 2 ..........");
                    stairLandedPassengers.SetActive(true);
                }
                else
                {
                    Debug.Log("KIS ME HA 1 ..........");
                    tunnelLandedPassengers.SetActive(true);
                }

                // SkipButton calls GameCompleted itself and then cancels this.
                Invoke("GameCompleted", 15f);
            }

        }
        else if (freeMode)
        {
            Debug.Log("Free Mode ..........");
        }
        else
        {
            Debug.Log("Kids Mode ..........");
        }

        
    }

    /// <summary>
    /// Adds one to the unlocked-level count, capped at 5, and saves it for the level-selection
    /// screen: 4 becomes 5, and 5 becomes 6, which is clamped back to 5. timeScale is set to 1, not
    /// 0, so the world keeps running behind the complete screen.
    /// </summary>
    private void GameCompleted()
    {
        AdInitializer.ShowGameCompleteScreenAdd();
        Time.timeScale = 1;
        isLandingPassengers = false;
        Debug.Log("Game Completed ...... ");
        GameConstants.LockFrom++;
        if (GameConstants.LockFrom > 5)
        {
            GameConstants.LockFrom = 5;
        }
        PlayerPrefs.SetInt("LockFrom", GameConstants.LockFrom);
        GCompleteController.SetActive(true);
        
    }

    /// <summary>
    /// Freezes the world with timeScale 0; Home, Restart and Next set it back to 1.
    /// </summary>
    public void GameOver()
    {
        AdInitializer.ShowGameFaillScreenAdd();
        Debug.Log("Game Over ...... ");
        
        GOverController.SetActive(true);
        Time.timeScale = 0;
    }

	/// <summary>
	/// Needle angle is altitude divided by the maximum, times 360, negated so that a rising
	/// altitude turns the needle clockwise. Altitude 25 gives 900 degrees on the small needle (2.5
	/// turns) and 90 on the large one, and the text shows 25 × 10 as "250.0".
	/// </summary>
	void RefreshAltitudeUI()
    {
        float altFt = planeController.Altitude;
        float rotationSmall = (altFt / MaxAltitudeSmallNeedle) * 360; 		// alt/MaxAlt = rot/360
        NeedleSmall.localEulerAngles = new Vector3(0,0,rotationSmall*-1);

        float rotationLarge = (altFt / MaxAltitudeLargeNeedle) * 360; 		// alt/MaxAlt = rot/360
        NeedleLarge.localEulerAngles = new Vector3(0,0,rotationLarge*-1);

        // Change Altitude Text
        altFt = altFt*10;
        AltitudeText.text = altFt.ToString("0.0");
    }
    /// <summary>
    /// Speed 5 with MaxSpeedNeedle 10 gives a 90 degree needle, and the text shows 5 × 8 as "40.0".
    /// </summary>
    void RefreshSpeedUI()
    {
        float curSpeed = planeController.ForwardSpeed;

        float rotation = (curSpeed / MaxSpeedNeedle) *180; 					// a/MaxSpeed = b/180
        SpeedNeedle.localEulerAngles = new Vector3(0,0,rotation*-1);

        // Change Speed
        curSpeed = curSpeed * 8;
        SpeedText.text = curSpeed.ToString("0.0");
    }
    /// <summary>
    /// In challenge mode it measures to the next airport in the cycle 1→2, 2→3, 3→1, showing "0"
    /// within 150 units. Other modes always measure to airport1, with a 369 unit cut-off.
    /// ToString("0") rounds to a whole number.
    /// </summary>
    void RefreshDistanceUI()
    {

        if (challengeMode)
        {
            if (airportNo == 1)
            {
                float d = Vector3.Distance(airport2.transform.position, plane.transform.position);
                if (d < 150)
                {
                    distanceText.text = "0";
                }
                else
                {
                    distanceText.text = d.ToString("0");
                }
            }
            else if (airportNo == 2)
            {
                float d = Vector3.Distance(airport3.transform.position, plane.transform.position);
                if (d < 150)
                {
                    distanceText.text = "0";
                }
                else
                {
                    distanceText.text = d.ToString("0");
                }
            }
            else if (airportNo == 3)
            {
                float d = Vector3.Distance(airport1.transform.position, plane.transform.position);
                if (d < 150)
                {
                    distanceText.text = "0";
                }
                else
                {
                    distanceText.text = d.ToString("0");
                }
            }
        }
        else
        {
            float d = Vector3.Distance(airport1.transform.position, plane.transform.position);
            if (d < 369)
            {
                distanceText.text = "0";
            }
            else
            {
                distanceText.text = d.ToString("0");
            }
        }
        
       
	}

    /// <summary>
    /// LateUpdate runs after every Update, so the readouts reflect the plane's state for this
    /// frame.
    /// </summary>
    private void LateUpdate()
    {
        RefreshDistanceUI();
        RefreshAltitudeUI();
        RefreshSpeedUI();
    }

    /// <summary>
    /// Pending objective dialogs are cancelled and hidden first, so a dialog queued for the step
    /// being skipped cannot appear later. Then exactly one state is advanced.
    /// </summary>
    public void SkipButton()
    {
        CancelInvoke("StartObjectiveDialog");
        CancelInvoke("StartFlightObjectiveDialog");
        CancelInvoke("EndObjectiveDialog");
        CancelInvoke("ConectingFlightObjectiveDialog");

        StartObjective.SetActive(false);
        StartFlightObjective.SetActive(false);
        EndObjective.SetActive(false);
        ConectingFlightObjective.SetActive(false);
        if (SoundMaster.ButtonAudioSource)
        {
            SoundMaster.ButtonAudioSource.Play();
        }
        if (isBoarding)
        {
            StartBoardingPassengers();
        }
        else if (isBoardingPassengers)
        {
            BoardingEnd();
            CancelInvoke("BoardingEnd");
        }
        else if (isDeparture)
        {
            ReadyforFlightControllShiftedtoUser();
        }
        else if (isLanding)
        {
            DeparturePassengers();
        }
         else if (isLandingPassengers)
        {
            GameCompleted();
            CancelInvoke("GameCompleted");
        }
        Debug.Log("Skip Button ...... ");
    }

    /// <summary>
    /// Cycles 1→2→3.5→1. The exact float comparisons match because gSpeed only ever takes these
    /// literal values. Sprite gs3 shows for 2, gs1 for 3.5 and gs2 for 1.
    /// </summary>
    public void GameSpeed()
    {
        if (SoundMaster.ButtonAudioSource)
        {
            SoundMaster.ButtonAudioSource.Play();
        }
        if (gSpeed == 1)
        {
            gSpeed = 2;
            gSpeedImage.sprite = Resources.Load("New 2d/gameplay/x2/gs3", typeof(Sprite)) as Sprite;        
        }
        else if (gSpeed == 2)
        {
            gSpeed = 3.5f;
            gSpeedImage.sprite = Resources.Load("New 2d/gameplay/x2/gs1", typeof(Sprite)) as Sprite;        
        }
        else if (gSpeed == 3.5)
        {
            gSpeed = 1;
            gSpeedImage.sprite = Resources.Load("New 2d/gameplay/x2/gs2", typeof(Sprite)) as Sprite;        
        }
        Time.timeScale = gSpeed;
        Debug.Log("speed Button ...... ");
    }
    /// <summary>
    /// Switches between the main and controller cameras. Leaving the controller camera while the
    /// passenger view is on plays both end clips and clears isPassengerCamera, so the next entry
    /// starts from the normal view.
    /// </summary>
    public void CameraButton()
    {

        Debug.Log("time scale " + Time.timeScale + " gSpeed " + gSpeed);
        
        if (SoundMaster.ButtonAudioSource)
        {
            SoundMaster.ButtonAudioSource.Play();
        }
        if (isControllerCamera)
        {
            isControllerCamera = false;
            MainCamera.SetActive(true);
            ControllerCamera.SetActive(false);
            gSpeedObject.SetActive(true);

            PassengerCameraButton.SetActive(false);
            PassengerCamera.SetActive(false);
            if (isPassengerCamera)
            {
                isPassengerCamera = false;
                pCamera.animation.Play("passengerCameraEndAnim");

				innerCamera.animation.Play("InnerCameraAnim");
            }
                
        }
        else
        {
            isControllerCamera = true;
            MainCamera.SetActive(false);
            ControllerCamera.SetActive(true);
            gSpeedObject.SetActive(true);

            PassengerCameraButton.SetActive(true);
            PassengerCamera.SetActive(true);
        }

        // Reapplied on every press, so the chosen game speed holds after a camera switch.
        Time.timeScale = gSpeed;

    }

    /// <summary>
    /// Toggles the passenger view by playing either the start clip pair or the end clip pair,
    /// stopping the same clip just before playing it.
    /// </summary>
    public void PassengerCameraButtonClick()
    {
        if (SoundMaster.ButtonAudioSource)
        {
            SoundMaster.ButtonAudioSource.Play();
        }
        Debug.Log("isPassengerCamera " + isPassengerCamera);
        if (!isPassengerCamera)
        {
            isPassengerCamera = true;
            pCamera.animation.Stop("passengerCameraAnim");

			innerCamera.animation.Stop("InnerCameraAnimEnd");

            pCamera.animation.Play("passengerCameraAnim");

			innerCamera.animation.Play("InnerCameraAnimEnd");

        }
        else
        {
            pCamera.animation.Stop("passengerCameraEndAnim");

			innerCamera.animation.Stop("InnerCameraAnim");

            isPassengerCamera = false;
            pCamera.animation.Play("passengerCameraEndAnim");

			innerCamera.animation.Play("InnerCameraAnim");
        }
    }

    public void Paused()
    {
        if (SoundMaster.ButtonAudioSource)
        {
            SoundMaster.ButtonAudioSource.Play();
        }
        Time.timeScale = 0;
        pauseController.SetActive(true);
    }
    public void Resumed()
    {
        if (SoundMaster.ButtonAudioSource)
        {
            SoundMaster.ButtonAudioSource.Play();
        }
        // Restores gSpeed rather than 1, so the speed chosen before pausing is kept.
        Time.timeScale = gSpeed;
        pauseController.SetActive(false);
    }

    /// <summary>
    /// Challenge mode returns to level selection, and free or kids mode to mode selection.
    /// timeScale is reset first so the next scene is not frozen.
    /// </summary>
    public void Home()
    {
        AdInitializer.ShowBackToMainMenuScreenAdd();
        if (SoundMaster.ButtonAudioSource)
        {
            SoundMaster.ButtonAudioSource.Play();
        }
        Time.timeScale = 1;

        if (challengeMode)
        {
            Application.LoadLevel("LevelSelection");
        }
        if (freeMode || kidsMode)
        {
            Application.LoadLevel("ModeSelection");
        }
    }
    public void Restart()
    {
        if (SoundMaster.ButtonAudioSource)
        {
            SoundMaster.ButtonAudioSource.Play();
        }
        Application.LoadLevel("GamePlay");

        Time.timeScale = 1;
    }
    /// <summary>
    /// Advances levelNo, capped at 4, and saves it so the reloaded scene's initChallengeMode reads
    /// it: 4 becomes 5, clamped to 4, so the last level replays.
    /// </summary>
    public void Next()
    {
        if (SoundMaster.ButtonAudioSource)
        {
            SoundMaster.ButtonAudioSource.Play();
        }
        Time.timeScale = 1;
        GameConstants.levelNo++;
        if (GameConstants.levelNo > 4)
        {
            GameConstants.levelNo = 4;
        }
        PlayerPrefs.SetInt("LevelNum", GameConstants.levelNo);
        Application.LoadLevel("GamePlay");
    }

    
}

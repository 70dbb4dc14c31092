// The scenes as Unity would load them: each builder makes a scene's objects and wires the fields that its
// scripts read (shared/design.md, section 5). The scripts start on the next frame.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets._2D;
using UnitySampleAssets.CrossPlatformInput;
using UnitySampleAssets.Vehicles.Aeroplane;

public static class Scenes
{
    public static void Register()
    {
        Host.Register("StartLoading", () =>
        {
            Add<OBROVIKStartLoading>("StartLoading");
            Add<AdInitializer>("AdInitializer");
        });
        Host.Register("MainMenu", MainMenu);
        Host.Register("ModeSelection", ModeSelection);
        Host.Register("LevelSelection", LevelSelection);
        Host.Register("OBROVIKInGameLoading", () => Add<OBROVIKInGameLoading>("OBROVIKInGameLoading"));
        Host.Register("AdsTestScene", () => Add<AdInitializer>("AdInitializer"));
        Host.Register("GamePlay", GamePlay);
        Host.Register("Platformer2D", () =>
        {
            // The Player tag and both Collider2D components let "touch" report the Player to the
            // Restarter's OnTriggerEnter2D.
            new GameObject("Player", typeof(Collider2D), typeof(PlatformerCharacter2D), typeof(Platformer2DUserControl)) { tag = "Player" };
            new GameObject("Restarter", typeof(Collider2D), typeof(Restarter));
        });
    }

    /// <summary>
    /// The object is made, and its component added, in one step; its scripts get Awake and Start
    /// only once the frame loop reaches them.
    /// </summary>
    static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// A null parent leaves the object at the root. When active is false, the object and everything
    /// under it count as inactive in the hierarchy, so the frame loop skips their scripts.
    /// </summary>
    static GameObject Child(string name, GameObject parent, bool active = true)
    {
        var child = new GameObject(name);
        child.transform.parent = parent?.transform;
        child.SetActive(active);
        return child;
    }

    /// <summary>The ads and the sounds, which every scene that shows or plays them holds.</summary>
    static SoundController AdsAndSound()
    {
        // The scene's AdInitializer is made here, so a builder that calls this must not add
        // another; Find would return only the first object with that name.
        Add<AdInitializer>("AdInitializer");
        var sound = Add<SoundController>("SoundController");
        // The clips must be set before the first frame, because SoundController builds its audio
        // sources from them in Awake.
        sound.ButtonClip = new AudioClip { name = "button" };
        sound.BlastClip = new AudioClip { name = "blast" };
        return sound;
    }

    static void MainMenu()
    {
        var mm = Add<MMController>("MMController");
        mm.SoundMaster = AdsAndSound();
        // The Loading object is a root object, found by name; each scene holds only one object
        // called Loading.
        mm.Loading = Child("Loading", null);
        Add<MainMenuButtons>("MainMenuButtons");
        Child("RateUsDialogue", null);
        Add<MainMenuBackHandler>("MainMenuBackHandler");
        Add<MainMenuHandler>("MainMenuHandler");
    }

    static void ModeSelection()
    {
        var ms = Add<MSController>("MSController");
        ms.SoundMaster = AdsAndSound();
        ms.Loading = Child("Loading", null);
        ms.NextB = Child("Next", null);
        ms.PlayB = Child("Play", null);
        // Each of the three mode images becomes its own root object, kept in this order in the
        // array.
        ms.modeSelImages = new[] { "Challenge", "Free", "Kids" }.Select(n => Child(n, null)).ToArray();
        Add<SelectionScreenBackHandler>("SelectionScreenBackHandler");
    }

    /// <summary>Each level button holds its highlight (child 0), its number (1) and its lock (2).</summary>
    static void LevelSelection()
    {
        var ls = Add<LSController>("LSController");
        ls.SoundMaster = AdsAndSound();
        // This field holds an Image component, not a GameObject.
        ls.levelTxt = Add<Image>("levelTxt");
        ls.lockimage = Child("lockimage", null);
        ls.Levels = Enumerable.Range(1, 5).Select(i =>
        {
            var level = Child("Level" + i, null);
            // Each part carries its level number in its name, for example "Level2Lock", because
            // Find stops at the first object with a given name.
            foreach (var part in new[] { "Highlight", "Number", "Lock" }) Child("Level" + i + part, level);
            return level;
        }).ToArray();
        // The animation images are separate root objects, kept in the same order as Levels.
        ls.LevelsAnimImages = Enumerable.Range(1, 5).Select(i => Child("Level" + i + "Anim", null)).ToArray();
        ls.LockDialog = Child("LockDialog", null);
        ls.Loading = Child("Loading", null);
        Add<SelectionScreenBackHandler>("SelectionScreenBackHandler");
    }

    /// <summary>Where each level puts airport 0, 1 or 2: the first two 1000 units apart, the third as far again.</summary>
    static Vector3 Spot(int level, int airport) => new(level * 10 + (airport == 2 ? 1000 : 0), 0, airport == 0 ? 0 : 1000);

    static void GamePlay()
    {
        var gc = Add<GameController>("GameController");
        gc.SoundMaster = AdsAndSound();
        // The object found here is the AdInitializer that AdsAndSound made on the line above; that
        // call must come first. A "call AdInitializer METHOD" then reaches all three of its
        // scripts.
        var ads = Host.Find("AdInitializer");
        ads.AddComponent<GamePlayStartAd>();
        ads.AddComponent<GamePlaySceneBackHandler>();

        // The cutscenes: their animation events are StartBoarding, Ready, ReadyAgain and Landed.
        GameObject Boarding(string name)
        {
            var o = Child(name, null);
            // Each cutscene object gets its own script, wired back to the scene's GameController.
            o.AddComponent<AnimationController>().Controller = gc;
            return o;
        }
        GameObject Receiver(string name, bool active = true)
        {
            var o = Child(name, null, active);
            o.AddComponent<PlaneRecever>().Controller = gc;
            return o;
        }
        gc.stairBoarding = Boarding("stairBoarding");
        gc.tunnelBoarding = Boarding("tunnelBoarding");
        gc.stairDeparture = Receiver("stairDeparture");
        gc.tunnelDeparture = Receiver("tunnelDeparture");
        // The connecting-flight receivers start inactive, so they get no Awake or Start, and Send
        // refuses them until something activates them.
        gc.stairDepartureConectingFlight = Receiver("stairDepartureConectingFlight", false);
        gc.tunnelDepartureConectingFlight = Receiver("tunnelDepartureConectingFlight", false);
        gc.moveToAirport1toTunnelL = Receiver("moveToAirport1toTunnelL");
        gc.moveToAirport2toTunnelL = Receiver("moveToAirport2toTunnelL");
        gc.moveToAirport3toTunnelL = Receiver("moveToAirport3toTunnelL");
        gc.stairBoardingPassengers = Child("stairBoardingPassengers", null);
        gc.stairLanded = Child("stairLanded", null);
        gc.stairLandedPassengers = Child("stairLandedPassengers", null);
        gc.tunnelBoardingPassengers = Child("tunnelBoardingPassengers", null);
        gc.tunnelLanded = Child("tunnelLanded", null);
        gc.tunnelLandedPassengers = Child("tunnelLandedPassengers", null);

        // Prefab takes the explosion out of the scene's object list, so Find and the frame loop
        // skip it; it exists only to be copied.
        var explosion = Host.Prefab(new GameObject("Explosion"));
        var plane = new GameObject("plane", typeof(Collider));
        // The plane starts 20 units along z from level 1's first airport: Spot(1, 0) is (10, 0,
        // 0), so the plane is at (10, 0, 20).
        plane.transform.position = Spot(1, 0) + new Vector3(0, 0, 20);
        // Both fields point at the same plane object.
        gc.plane = gc.planeObj = plane;
        gc.planeController = plane.AddComponent<AeroplaneController>();
        // The plane's collision script and the body's detection script share one controller and
        // one explosion prefab.
        var collision = plane.AddComponent<PlaneCollision>();
        (collision.planeController, collision.Controller, collision.ExplosionPrefab) = (gc.planeController, gc, explosion);
        var body = Child("body", plane);
        // The body has a Collider of its own, so "touch" can name the body as the other object.
        body.AddComponent<Collider>();
        var bodyDetection = body.AddComponent<BodyCollisionDetection>();
        (bodyDetection.Controller, bodyDetection.ExplosionPrefab) = (gc, explosion);
        // The Ground object is found by its tag, not by its name.
        new GameObject("Ground", typeof(Collider)).tag = "Ground";

        // Names count from 1 but tags count from 0, so "airport1" carries the tag "Airport0".
        var airports = Enumerable.Range(0, 3).Select(i => new GameObject("airport" + (i + 1), typeof(Collider)) { tag = "Airport" + i }).ToArray();
        (gc.airport1, gc.airport2, gc.airport3) = (airports[0], airports[1], airports[2]);
        var stands = airports.Select((a, i) =>
        {
            // With level 1 the airports sit at (10, 0, 0), (10, 0, 1000) and (1010, 0, 1000).
            a.transform.position = Spot(1, i);
            var stand = Child("planePos" + (i + 1), a);
            // Each stand is 30 units along x from its airport.
            stand.transform.localPosition = new Vector3(30, 0, 0);
            return stand;
        }).ToArray();
        (gc.planePos1, gc.planePos2, gc.planePos3) = (stands[0], stands[1], stands[2]);

        gc.UI = Child("UI", null);
        Text Label(string name) => Child(name, gc.UI).AddComponent<Text>();
        RectTransform Needle(string name)
        {
            // The needle is built with a RectTransform instead of through Child, so that the cast
            // below holds.
            var o = new GameObject(name, typeof(RectTransform));
            o.transform.parent = gc.UI.transform;
            return (RectTransform)o.transform;
        }
        (gc.distanceText, gc.AltitudeText, gc.SpeedText) = (Label("distanceText"), Label("AltitudeText"), Label("SpeedText"));
        (gc.SpeedNeedle, gc.NeedleSmall, gc.NeedleLarge) = (Needle("SpeedNeedle"), Needle("NeedleSmall"), Needle("NeedleLarge"));
        gc.gSpeedObject = Child("gSpeed", gc.UI);
        gc.gSpeedImage = gc.gSpeedObject.AddComponent<Image>();
        gc.skip = Child("skip", null);

        gc.MainCamera = new GameObject("MainCamera", typeof(Camera));
        gc.ControllerCamera = new GameObject("ControllerCamera", typeof(Camera));
        gc.PassengerCamera = new GameObject("PassengerCamera", typeof(Camera), typeof(Animation));
        // pCamera is the Camera component on PassengerCamera, not a separate object.
        gc.pCamera = gc.PassengerCamera.GetComponent<Camera>();
        gc.innerCamera = new GameObject("InnerCamera", typeof(Camera), typeof(Animation)).GetComponent<Camera>();
        gc.PassengerCameraButton = Child("PassengerCameraButton", null);
        gc.MapCamera = new GameObject("MapCamera", typeof(Camera));

        gc.PlaneController = Child("PlaneController", null);
        // Both handlers sit under PlaneController, so "call BreakController SetUpState NAME"
        // releases a pressed virtual button.
        gc.BreakController = Child("BreakController", gc.PlaneController).AddComponent<ButtonHandler>();
        gc.ControlHandler = Child("ControlHandler", gc.PlaneController).AddComponent<ButtonHandler>();

        // The pause, complete and fail screens start inactive; their ad scripts only get Awake and
        // Start once a screen is activated.
        gc.pauseController = Child("pauseController", null, false);
        gc.pauseController.AddComponent<PauseScreenAd>();
        gc.GCompleteController = Child("GCompleteController", null, false);
        gc.GCompleteController.AddComponent<GameCompleteScreenAd>();
        // The activator holds the inactive GCompleteButtons child, with a Time of 1.
        var activator = gc.GCompleteController.AddComponent<GameObjectActivator>();
        (activator.GO, activator.Time) = (Child("GCompleteButtons", gc.GCompleteController, false), 1);
        gc.GOverController = Child("GOverController", null, false);
        gc.GOverController.AddComponent<GameFailScreenAd>();

        GameObject Objective(string name)
        {
            var o = Child(name, null, false);
            // The handler's Dialog is its own object.
            o.AddComponent<ObjectvieDialogHandler>().Dialog = o;
            return o;
        }
        gc.StartObjective = Objective("StartObjective");
        gc.StartFlightObjective = Objective("StartFlightObjective");
        gc.EndObjective = Objective("EndObjective");
        gc.ConectingFlightObjective = Objective("ConectingFlightObjective");
        // Only the start-of-flight objective has a hand.
        gc.StartFlightObjective.GetComponent<ObjectvieDialogHandler>().hand = Child("hand", gc.StartFlightObjective);

        // Levels 3 and 5 are connecting flights.
        gc.LevelArr = Enumerable.Range(1, 5).Select(i =>
        {
            // The level objects start inactive. Every level shares the one plane and the one set
            // of airports; only the positions differ.
            var level = Child("Level" + i, null, false);
            var info = level.AddComponent<LevelInfo>();
            (info.PlaneObj, info.AirPorts, info.isConnectingFlight, info.isFog) = (plane, airports, i == 3 || i == 5, i % 2 == 0);
            info.SkyBoxMat = new Material { name = "Sky" + i };
            info.planeStartPosition = Child("Level" + i + "Start", level);
            // Level 3 starts at Spot(3, 0) plus (0, 0, 20), which is (30, 0, 20).
            info.planeStartPosition.transform.position = Spot(i, 0) + new Vector3(0, 0, 20);
            info.AirportPositions = Enumerable.Range(0, 3).Select(a =>
            {
                var spot = Child("Level" + i + "Airport" + (a + 1), level);
                spot.transform.position = Spot(i, a);
                return spot;
            }).ToArray();
            return level;
        }).ToArray();

        // The cloud is taken out of the scene before its MoveCloud is added, so that script never
        // runs on this copy.
        var cloud = Host.Prefab(new GameObject("cloud")).AddComponent<MoveCloud>();
        (cloud.moveDir, cloud.startpoint, cloud.endpoint, cloud.random) = (new Vector3(0, 0, 5), -500, 500, 2);
        var clouds = Add<Cloud>("Clouds");
        (clouds.cloud, clouds.dist, clouds.amount) = (cloud.transform, 400, 5);
        clouds.transform.position = new Vector3(0, 300, 500);
        // The Projectile starts 50 units up, at the scene's centre.
        Add<Projectile>("Projectile").transform.position = new Vector3(0, 50, 0);
    }
}

/*
 * Checks the flight scene's gauges, buttons, crash handling and scenery scripts, plus a small
 * platformer scene. The tests move objects, send button methods and read UI text, needle angles,
 * active flags and printed lines. Play picks mode and level through PlayerPrefs and loads
 * GamePlay. Put moves an object and runs one frame so the scripts read the new position. Host.Run
 * advances game time so timers can fire.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlightTests : HostTest
{
    static string Text(string name) => Host.Find(name).GetComponent<Text>().text;

    /// <summary>
    /// The stub stores localEulerAngles as set, so an angle past a full turn, such as -900, comes
    /// back unchanged.
    /// </summary>
    static float Needle(string name) => Host.Find(name).transform.localEulerAngles.z;

    static void Put(string name, float x, float y, float z)
    {
        Host.Find(name).transform.position = new Vector3(x, y, z);
        Host.Frame();
    }

    [Fact]
    public void GaugesFollowThePlaneAndTheDistanceCountsArrivalByMode()
    {
        Play(1);
        // The first move sets the start point, so the next frame sees only the 0.1 step in z that
        // the speed is read from.
        Put("plane", 10, 25, 400);
        Put("plane", 10, 25, 400.1f);
        // At height 25 the expected readings are 10, -36 and -3.6 times the height: 250.0, -900
        // and -90.
        Assert.Equal("250.0", Text("AltitudeText"));
        Assert.Equal(-900, Needle("NeedleSmall"), 2);
        Assert.Equal(-90, Needle("NeedleLarge"), 2);
        Assert.Equal("40.0", Text("SpeedText"));
        Assert.Equal(-90, Needle("SpeedNeedle"), 1);

        // Free mode: at z 370 the text still shows 370, and at 368 it reads 0, so the arrival
        // limit lies between those two positions.
        Put("plane", 10, 0, 370);
        Assert.Equal("370", Text("distanceText"));
        Put("plane", 10, 0, 368);
        Assert.Equal("0", Text("distanceText"));

        Play(0);
        // Challenge mode: z 849 reads 151 and z 851 reads 0, a different cut from free mode.
        Put("plane", 10, 0, 849);
        Assert.Equal("151", Text("distanceText"));
        Put("plane", 10, 0, 851);
        Assert.Equal("0", Text("distanceText"));
    }

    [Fact]
    public void GameSpeedCyclesWithItsIcons()
    {
        Play(0);
        var icon = Host.Find("gSpeed").GetComponent<Image>();
        Assert.Equal("gs2", icon.sprite.name);
        // Select is lazy. The three presses happen only when Assert.Equal walks the sequence, in
        // order, so each pair is read right after its own press.
        var seen = Enumerable.Range(0, 3).Select(_ =>
        {
            Send("GameController", "GameSpeed");
            return (Time.timeScale, icon.sprite.name);
        });
        // From the icon gs2 that goes with speed 1, the presses give 2 with gs3, then 3.5 with
        // gs1, then 1 with gs2 again.
        Assert.Equal(new[] { (2f, "gs3"), (3.5f, "gs1"), (1f, "gs2") }, seen);
    }

    [Fact]
    public void CameraButtonSwitchesCamerasAndEndsThePassengerView()
    {
        Play(1);
        // Each camera press swaps the main camera for the controller camera and its passenger
        // button, and back.
        Send("GameController", "CameraButton");
        Assert.True(Active("MainCamera"));
        Assert.False(Active("ControllerCamera") || Active("PassengerCameraButton"));
        Send("GameController", "CameraButton");
        Assert.True(Active("ControllerCamera") && Active("PassengerCameraButton"));
        Assert.False(Active("MainCamera"));

        // Clicks alternate the passenger view. By the end, passengerCameraEndAnim must have played
        // twice, the last camera press also closing the view, as the test's name says.
        Send("GameController", "PassengerCameraButtonClick");
        Assert.True(Printed("animation: PassengerCamera plays passengerCameraAnim"));
        Assert.True(Printed("animation: InnerCamera plays InnerCameraAnimEnd"));
        Send("GameController", "PassengerCameraButtonClick");
        Assert.True(Printed("animation: InnerCamera plays InnerCameraAnim"));
        Send("GameController", "PassengerCameraButtonClick");
        Send("GameController", "CameraButton");
        Assert.Equal(2, Count("animation: PassengerCamera plays passengerCameraEndAnim"));
    }

    [Fact]
    public void PauseStopsTimeResumeRestoresTheSpeedAndTheScreenButtonsLoad()
    {
        // Speed is raised to 2 before pausing, so Resumed can be seen to restore it rather than
        // reset it to 1.
        Play(0, 3);
        Send("GameController", "GameSpeed");
        Send("GameController", "Paused");
        Host.Frame();
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("pauseController"));
        Assert.Equal(1, PlayerPrefs.GetInt("AdsGamePauseEvenOdd"));
        Send("GameController", "Resumed");
        Assert.Equal(2, Time.timeScale);
        Assert.False(Active("pauseController"));

        // Home leads to level selection in challenge mode and to mode selection in free mode.
        // Restart reloads GamePlay.
        foreach (var (mode, button, scene) in new[] { (0, "Home", "LevelSelection"), (1, "Home", "ModeSelection"), (0, "Restart", "GamePlay") })
        {
            Play(mode);
            Send("GameController", button);
            Host.Frame();
            Assert.Equal(scene, Scene);
        }
        // Next from index 3 moves to 4, and from 4 it stays at 4.
        foreach (var level in new[] { 3, 4 })
        {
            Play(0, level);
            Send("GameController", "Next");
            Assert.Equal(4, PlayerPrefs.GetInt("LevelNum"));
        }
    }

    [Fact]
    public void TouchingTheGroundCrashesOnceAndEndsTheGameButNotForKids()
    {
        // Both the plane and its body count as touching the ground. Each pass reloads and clears
        // the output, so the counts below are per part.
        foreach (var part in new[] { "plane", "body" })
        {
            Play(0);
            Host.Output.Clear();
            Host.Touch(Host.Find(part), Host.Find("Ground"));
            // A second touch must not crash again, so there is only one blast sound.
            Host.Touch(Host.Find(part), Host.Find("Ground"));
            Assert.Equal(1, Count("sound: blast"));
            Assert.Equal(part, Host.Find("Explosion(Clone)").transform.parent.name);
            // Game over appears between 1.9 and 2.1 seconds after the crash. It stops time and
            // brings the only ad printed since the output was cleared.
            Host.Run(1.9f);
            Assert.False(Active("GOverController"));
            Host.Run(0.2f);
            Assert.True(Active("GOverController"));
            Assert.Equal(0, Time.timeScale);
            Assert.Equal(1, AdsShown);
        }

        // In kids mode neither part ends the game, even 3 seconds later.
        Play(2);
        Host.Touch(Host.Find("plane"), Host.Find("Ground"));
        Host.Touch(Host.Find("body"), Host.Find("Ground"));
        Host.Run(3);
        Assert.False(Active("GOverController"));
    }

    [Fact]
    public void CloudsAreMadeAroundTheirObjectDriftAndWrap()
    {
        Host.Load("GamePlay");
        // Two New calls leave five cloud copies under Clouds, each within 400 sideways, 100 up or
        // down and 400 along z of it.
        Send("Clouds", "New");
        Send("Clouds", "New");
        var copies = Host.ActiveObjects.Where(o => o.name == "cloud(Clone)").Select(o => o.transform).ToList();
        Assert.Equal(5, copies.Count);
        Assert.All(copies, c =>
        {
            Assert.Equal("Clouds", c.parent.name);
            Assert.InRange(c.localPosition.x, -400, 400);
            Assert.InRange(c.localPosition.y, -100, 100);
            Assert.InRange(c.localPosition.z, -400, 400);
        });

        Host.Frame();
        var (drifting, forward, back) = (copies[0], copies[1], copies[2]);
        var start = drifting.localPosition;
        // Clouds past 500 along z wrap to the far side. One pushed on from 499.9 ends between -500
        // and -492 after a second; one sent back at 5 a second from -499.9 ends between 494 and
        // 500.
        forward.localPosition = new Vector3(0, 0, 499.9f);
        back.localPosition = new Vector3(0, 0, -499.9f);
        back.GetComponent<MoveCloud>().moveDir = new Vector3(0, 0, -5);
        Host.Run(1);
        // In that second the untouched cloud moves between 4.99 and 7.01 along z and keeps its x.
        Assert.InRange(drifting.localPosition.z - start.z, 4.99f, 7.01f);
        Assert.Equal(start.x, drifting.localPosition.x, 3);
        Assert.InRange(forward.localPosition.z, -500, -492);
        Assert.InRange(back.localPosition.z, 494, 500);

        Send("Clouds", "DeleteClouds");
        Assert.DoesNotContain(Host.ActiveObjects, o => o.name == "cloud(Clone)");
    }

    [Fact]
    public void ProjectileMovesUpAndSwaysSideways()
    {
        Host.Load("GamePlay");
        Host.Run(1);
        // After one second the projectile is at height 55. Its x follows 0.5 times sin of 20 times
        // the time, checked against the same formula at the current time.
        var at = Host.Find("Projectile").transform.position;
        Assert.Equal(55, at.y, 3);
        Assert.Equal(Mathf.Sin(Time.time * 20) * 0.5f, at.x, 4);
    }

    [Fact]
    public void PlatformerMovesCrouchesJumpsAndRestarts()
    {
        Host.Load("Platformer2D");
        var player = Host.Find("Player").transform;
        Host.SetAxis("Horizontal", 1);
        Host.Frame();
        // One frame with the horizontal axis at 1 moves 0.2. Crouching then moves a third of that,
        // 0.2/3, in the next frame.
        Assert.Equal(0.2f, player.position.x, 4);
        Host.Press("LeftControl");
        Host.Frame();
        Assert.Equal(0.2f + 0.2f / 3, player.position.x, 4);
        // Jump followed by two frames puts the player at height 2.
        Host.Press("Jump");
        Host.Frame();
        Host.Frame();
        Assert.Equal(2, player.position.y, 4);

        // Touching the restarter loads the scene a second time, and the new player starts at
        // height 0.
        Host.Touch(Host.Find("Restarter"), Host.Find("Player"));
        Host.Frame();
        Assert.Equal(2, Count("scene: Platformer2D"));
        Assert.Equal(0, Host.Find("Player").transform.position.y);
    }
}

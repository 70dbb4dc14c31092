/*
 * Walks GamePlay through its phases, from boarding and departure to flight, landing and
 * completion, in each mode, mostly by advancing time with Host.Run. Timers are checked by running
 * just short of and just past their length, as 19.9 then 0.2 more for a 20-second wait. Skip
 * presses the skip button once per phase. Play returns whether the level boards by stairs or
 * tunnel, and that prefix picks the phase objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GamePlayTests : HostTest
{
    static void Skip(int presses)
    {
        for (var i = 0; i < presses; i++) Send("GameController", "SkipButton");
    }

    [Fact]
    public void ChallengeLevelBoardsFliesLandsAndCompletes()
    {
        // Starting from LockFrom 2, a win on level index 1 should raise it to 3 at the end.
        GameConstants.LockFrom = 2;
        var way = Play(0, 1);
        // Level index 1 turns on Level2 alone.
        Assert.Equal(new[] { false, true, false, false, false }, Enumerable.Range(1, 5).Select(i => Active("Level" + i)));
        Assert.Equal(new Vector3(20, 0, 1000), Host.Find("airport2").transform.position);
        Assert.Equal(new Vector3(20, 0, 20), Host.Find("plane").transform.position);
        Assert.Equal("Sky2", RenderSettings.skybox.name);
        Assert.True(RenderSettings.fog);

        Send(way + "Boarding", "StartBoarding");
        Assert.True(Active(way + "BoardingPassengers"));
        Host.Run(19.9f);
        Assert.False(Active(way + "Departure"));
        Host.Run(0.2f);
        Assert.True(Active(way + "Departure"));

        Send(way + "Departure", "Ready");
        // About 2 seconds after Ready the controls and flight cameras are on, and half a second
        // later the flight objective shows.
        Host.Run(2.1f);
        Assert.All(new[] { "UI", "PlaneController", "ControllerCamera", "MapCamera" }, o => Assert.True(Active(o)));
        Assert.False(Active("MainCamera"));
        Host.Run(0.5f);
        Assert.True(Active("StartFlightObjective"));

        FlyTo("airport2");
        // About 1.5 seconds after the plane touches the airport the landing trigger appears.
        // Landed then brings the arriving passengers after 2 seconds and completion 15 seconds
        // later.
        Host.Run(1.6f);
        Assert.True(Active("moveToAirport2toTunnelL"));
        Send("moveToAirport2toTunnelL", "Landed");
        Host.Run(2.1f);
        Assert.True(Active(way + "LandedPassengers"));
        Host.Run(15);
        Assert.True(Active("GCompleteController"));
        Assert.Equal(3, PlayerPrefs.GetInt("LockFrom"));
        Assert.Equal(1, PlayerPrefs.GetInt("AdsGameCompleteEvenOdd"));
        Assert.Equal(2, AdsShown);
        // The completion buttons come about a second after the completion panel.
        Assert.False(Active("GCompleteButtons"));
        Host.Run(1.1f);
        Assert.True(Active("GCompleteButtons"));
    }

    [Fact]
    public void ConnectingFlightDepartsAgainFromTheFirstAirportReached()
    {
        // Level index 2 has a second leg: airport3 stays hidden until the first landing.
        var way = Play(0, 2);
        Assert.False(Active("airport3"));
        // Three skips go from the start straight to flight.
        Skip(3);
        FlyTo("airport2");
        Host.Run(1.6f);
        Send("moveToAirport2toTunnelL", "Landed");
        Host.Run(2.1f);
        Assert.True(Active("airport3"));
        Assert.True(Printed("button released: Fire1"));
        Host.Run(1.5f);
        Assert.True(Active(way + "DepartureConectingFlight"));
        Assert.False(Active("UI"));
        Assert.False(Active("moveToAirport2toTunnelL"));

        Send(way + "DepartureConectingFlight", "ReadyAgain");
        Host.Run(2.1f);
        // ReadyAgain puts the plane at planePos2 within 2.1 seconds and brings the flight UI back.
        Assert.Equal(Host.Find("planePos2").transform.position, Host.Find("plane").transform.position);
        Assert.True(Active("UI"));
        Assert.False(Active(way + "DepartureConectingFlight"));

        FlyTo("airport3");
        Host.Run(1.6f);
        Send("moveToAirport3toTunnelL", "Landed");
        // 17.1 seconds covers the 2 seconds to the landed passengers plus the 15 to completion
        // timed in the first test.
        Host.Run(17.1f);
        Assert.True(Active("GCompleteController"));
    }

    [Fact]
    public void SkipMovesOnePhaseAndCancelsWhatItReplaces()
    {
        // With LockFrom 5, winning level index 0 must leave it at 5.
        GameConstants.LockFrom = 5;
        var way = Play(0);
        Skip(1);
        Assert.True(Active(way + "BoardingPassengers"));
        Host.Run(2.1f);
        // The start objective due at about 2 seconds was cancelled by the skip.
        Assert.False(Active("StartObjective"));
        Skip(1);
        Assert.True(Active(way + "Departure"));
        Skip(1);
        Assert.True(Active("UI"));
        // Twenty seconds later, the boarding timer that the skip replaced has not opened Departure
        // again.
        Host.Run(20);
        Assert.False(Active(way + "Departure"));

        FlyTo("airport2");
        Host.Run(1.6f);
        Skip(1);
        Assert.True(Active(way + "LandedPassengers"));
        Skip(1);
        Assert.True(Active("GCompleteController"));
        // Completing by skip is not repeated by the landing timers: the end objective stays hidden
        // and the completion line prints once.
        Host.Run(16);
        Assert.False(Active("EndObjective"));
        Assert.Equal(1, Count("Game Completed ...... "));
        Assert.Equal(5, PlayerPrefs.GetInt("LockFrom"));
    }

    [Fact]
    public void FreeAndKidsModesHandThePlaneOverAtOnceAndIgnoreLandings()
    {
        // In free and kids modes the plane is handed over at load, the speed and skip buttons are
        // hidden, and reaching the airport brings no landing trigger.
        foreach (var mode in new[] { 1, 2 })
        {
            Play(mode);
            Assert.True(Active("UI") && Active("PlaneController") && Active("ControllerCamera"));
            Assert.False(Active("gSpeed") || Active("skip"));
            FlyTo("airport2");
            Host.Run(2);
            Assert.False(Active("moveToAirport2toTunnelL"));
            Assert.True(Active("UI"));
        }
        Assert.False(Printed("Landed ......"));
    }

    [Fact]
    public void GamePlayHidesTheBannerShowsItsStartAdAndEscapeGoesBackWithAnAd()
    {
        NewRun();
        Play(0);
        Assert.True(Printed("ad: banner hidden"));
        Assert.Equal(1, PlayerPrefs.GetInt("AdsGameStartEvenOdd"));
        Assert.Equal(1, AdsShown);

        // Escape leaves for level selection and shows a second ad.
        Host.Press("Escape");
        Host.Frame();
        Assert.Equal("LevelSelection", Scene);
        Assert.Equal(2, AdsShown);
    }

    [Fact]
    public void ObjectivesHideAfterTheirDurationAndTheHandOnlyOnTheFirstRun()
    {
        Play(0);
        // The start objective shows by 2.1 seconds and is gone 10 seconds later.
        Host.Run(2.1f);
        Assert.True(Active("StartObjective"));
        Host.Run(10);
        Assert.False(Active("StartObjective"));

        foreach (var firstRun in new[] { true, false })
        {
            Play(0);
            Skip(3);
            Host.Run(0.6f);
            Assert.True(Active("StartFlightObjective"));
            // The hand shows with the flight objective on the first pass only, and it is gone
            // within 6 seconds.
            Assert.Equal(firstRun, Active("hand"));
            Host.Run(6);
            Assert.False(Active("hand"));
        }
    }
}

/*
 * Tests drive a scripted host that loads scenes, advances time or single frames, presses keys and
 * sends button messages, then check the active scene, which objects are active, printed log lines
 * and PlayerPrefs. Each step is checked against the one before it. PlayerPrefs and the main-menu
 * display counter carry over between scene loads, so later assertions depend on values written
 * earlier in the same test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
    [Fact]
    public void StartLoadingSetsUpTheAdsAndLoadsTheMainMenu()
    {
        NewRun();
        Host.Load("StartLoading");
        Assert.True(Printed("analytics: session started"));
        // After 1.1 seconds the scene is still StartLoading, and after 1.3 seconds it is MainMenu,
        // so the switch falls between those two times.
        Host.Run(1.1f);
        Assert.Equal("StartLoading", Scene);
        Host.Run(0.2f);
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void MainMenuPlayShowsLoadingAndLoadsModeSelection()
    {
        Host.Load("MainMenu");
        Assert.False(Active("Loading"));
        Send("MMController", "Play");
        Assert.True(Active("Loading"));
        Assert.True(Printed("sound: button"));
        // The Loading overlay appears at once, but the scene change only lands on the next frame.
        Host.Frame();
        Assert.Equal("ModeSelection", Scene);
    }

    [Fact]
    public void RateUsShowsOnTheCountsOneAndThreeTimesAndItsLinksOpen()
    {
        // Resetting the counter makes the dialog pattern start at a known point.
        OBROVIKApplication.MainMenuDisplayCount = 0;
        var shown = Enumerable.Range(0, 7).Select(_ =>
        {
            Host.Load("MainMenu");
            return Active("RateUsDialogue");
        });
        // Across seven loads the dialog shows on the second, fourth and seventh.
        Assert.Equal(new[] { false, true, false, true, false, false, true }, shown);

        Send("MainMenuButtons", "CloseRateUs");
        Assert.False(Active("RateUsDialogue"));
        foreach (var button in new[] { "MoreAppsButtonClick", "RateUsButtonClick", "FBButtonClick", "TwitterButtonClick", "GPlusButtonClick" })
            Send("MainMenuButtons", button);
        // This counts every url line printed so far, so it relies on each of the five buttons
        // printing exactly one.
        Assert.Equal(5, Host.Output.Count(l => l.StartsWith("url: ")));
    }

    [Fact]
    public void AdsTestSceneLoadsByWayOfTheLoadingSceneAndEscapeIsOnlyLogged()
    {
        Host.Load("MainMenu");
        Host.Press("Escape");
        Host.Frame();
        Assert.True(Printed("mainmenu Back"));
        Assert.Equal("MainMenu", Scene);

        Send("MainMenuHandler", "LoadAdsTestSceneWithLoadingScreen");
        Host.Frame();
        // Each hop takes one frame: first to the in-game loading scene, then to the target scene.
        Assert.Equal("OBROVIKInGameLoading", Scene);
        Host.Frame();
        Assert.Equal("AdsTestScene", Scene);
    }

    [Fact]
    public void ModeSelectionSavesTheModeAndGoesOnByNextPlayOrBack()
    {
        Host.Load("ModeSelection");
        Assert.Equal(0, PlayerPrefs.GetInt("ModeNum"));
        Assert.True(Active("Next"));
        Assert.False(Active("Play"));

        Send("MSController", "KidsMode");
        Send("MSController", "FreeMode");
        // The later FreeMode press replaces KidsMode, so the stored value is 1 and Play takes the
        // place of Next.
        Assert.Equal(1, PlayerPrefs.GetInt("ModeNum"));
        Assert.True(Active("Play"));
        Assert.False(Active("Next"));

        foreach (var (button, scene) in new[] { ("NEXTClick", "LevelSelection"), ("BACKClick", "MainMenu"), ("PLAYClick", "GamePlay") })
        {
            Host.Load("ModeSelection");
            // The ModeNum of 1 saved above persists, so every reload starts with Free selected.
            Assert.Equal(new[] { false, true, false }, new[] { "Challenge", "Free", "Kids" }.Select(Active));
            Send("MSController", button);
            Host.Frame();
            Assert.Equal(scene, Scene);
        }
    }

    [Fact]
    public void SelectionScreenShowsTheBannerAndEscapeGoesBackWithAnAd()
    {
        NewRun();
        Host.Load("ModeSelection");
        // One load right after NewRun prints the banner line twice.
        Assert.Equal(2, Count("ad: banner shown"));

        Host.Press("Escape");
        Host.Frame();
        Assert.Equal("MainMenu", Scene);
        Assert.Equal(1, AdsShown);
    }

    /// <summary>
    /// Element 0 is Level1, so index i matches level i+1.
    /// </summary>
    static bool[] Levels(string part) => Enumerable.Range(1, 5).Select(i => Active("Level" + i + part)).ToArray();

    [Fact]
    public void LevelSelectionLocksHighlightsAndSavesOnlyUnlockedLevels()
    {
        Host.Load("LevelSelection");
        Assert.Equal(1, PlayerPrefs.GetInt("LockFrom"));
        Assert.Equal(new[] { false, true, true, true, true }, Levels("Lock"));

        PlayerPrefs.SetInt("LockFrom", 3);
        PlayerPrefs.SetInt("LevelNum", 1);
        Host.Load("LevelSelection");
        // With LockFrom 3, levels 1 to 3 are open and only 4 and 5 show a lock.
        Assert.Equal(new[] { false, false, false, true, true }, Levels("Lock"));
        // LevelNum 1 highlights the second entry, which is Level2.
        Assert.Equal(new[] { false, true, false, false, false }, Levels("Highlight"));

        Send("LSController", "LevelBPressed", 2);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelNum"));
        Assert.False(Active("LockDialog"));
        Send("LSController", "LevelBPressed", 4);
        Assert.True(Active("LockDialog"));
        // Pressing locked level 4 opens the dialog and leaves the saved 2 unchanged.
        Assert.Equal(2, PlayerPrefs.GetInt("LevelNum"));
        Send("LSController", "OkUnlockDialog");
        Assert.False(Active("LockDialog"));

        Send("LSController", "PlayClick");
        Host.Frame();
        Assert.Equal("GamePlay", Scene);
        // PlayClick left the screen, so it is loaded again before the Back check.
        Host.Load("LevelSelection");
        Send("LSController", "BackClick");
        Host.Frame();
        Assert.Equal("ModeSelection", Scene);
    }
}

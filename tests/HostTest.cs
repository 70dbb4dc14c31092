using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Engine state is static, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test begins from the engine stand-in's clean state, with the example's scenes.</summary>
public abstract class HostTest
{
    protected HostTest()
    {
        Host.Reset();
        Scenes.Register();
    }

    protected static string Scene => Application.loadedLevelName;

    protected static bool Printed(string line) => Host.Output.Contains(line);

    protected static int Count(string line) => Host.Output.Count(l => l == line);

    protected static int AdsShown => Host.Output.Count(l => l.StartsWith("ad: ") && l.EndsWith(" shown") && !l.Contains("banner"));

    protected static bool Active(string name) => Host.Find(name).activeInHierarchy;

    protected static void Send(string name, string method, object argument = null) => Host.Send(Host.Find(name), method, argument);

    /// <summary>Loads GamePlay in a mode (0 challenge, 1 free, 2 kids) at a level index; says stairs or tunnel.</summary>
    protected static string Play(int mode, int level = 0)
    {
        PlayerPrefs.SetInt("ModeNum", mode);
        PlayerPrefs.SetInt("LevelNum", level);
        Host.Load("GamePlay");
        return Active("tunnelBoarding") ? "tunnel" : "stair";
    }

    /// <summary>The player takes off, flies to the airport, slows down and touches it.</summary>
    protected static void FlyTo(string airport)
    {
        var plane = Host.Find("plane").transform;
        plane.position = plane.position + new Vector3(0, 50, 0);
        Host.Frame();
        plane.position = Host.Find(airport).transform.position;
        Host.Run(0.1f);
        Host.Touch(plane.gameObject, Host.Find(airport));
    }

    /// <summary>A new run of the app, whose first AdInitializer sets the ads up.</summary>
    protected static void NewRun() =>
        typeof(AdInitializer).GetField("initialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);

    protected static AdInitializer StartAds()
    {
        NewRun();
        var ads = new GameObject("AdInitializer").AddComponent<AdInitializer>();
        Host.Frame();
        return ads;
    }
}

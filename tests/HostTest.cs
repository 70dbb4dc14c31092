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

// The engine stand-in's own driving surface (not Unity's API): it loads the scenes that the host registers,
// runs frames as Unity's player loop would, and takes a player's input for the example and the tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;

        internal record Pending(MonoBehaviour Target, string Method, double Due);

        internal static readonly List<GameObject> objects = new();
        internal static readonly List<Pending> invokes = new();
        internal static readonly HashSet<string> pressed = new();
        internal static readonly Dictionary<string, float> axes = new();
        internal static readonly Dictionary<Type, object> singletons = new();
        static readonly Dictionary<string, Action> scenes = new();
        internal static string pendingScene;
        internal static double time;

        /// <summary>Every line printed, for a reader of the tests.</summary>
        public static readonly List<string> Output = new();

        public static string PrefsFile { get; private set; }

        /// <summary>Keeps PlayerPrefs in this file, loading what it holds.</summary>
        public static void UsePrefsFile(string path)
        {
            PrefsFile = path;
            if (File.Exists(path))
                foreach (var pair in File.ReadAllLines(path).Select(l => l.Split('=', 2)).Where(p => p.Length == 2))
                    PlayerPrefs.values[pair[0]] = pair[1];
        }

        public static void Register(string scene, Action build) => scenes[scene] = build;

        /// <summary>Removes the scene's objects, builds the named one and starts its scripts.</summary>
        public static void Load(string scene)
        {
            ClearScene();
            Application.loadedLevelName = scene;
            Print("scene: " + scene);
            scenes[scene]();
            StartNew();
        }

        static void ClearScene()
        {
            foreach (var o in objects.ToList()) Object.DestroyImmediate(o);
            invokes.Clear();
        }

        /// <summary>Takes an object out of the scene, to be copied by Instantiate as a prefab.</summary>
        public static GameObject Prefab(GameObject prefab)
        {
            objects.Remove(prefab);
            return prefab;
        }

        /// <summary>Any object of the scene by name, active or not.</summary>
        public static GameObject Find(string name) =>
            objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object named " + name);

        public static IEnumerable<GameObject> ActiveObjects => objects.Where(o => o.activeInHierarchy);

        /// <summary>Runs frames for that many seconds of unscaled time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0, n = (int)Math.Round(seconds / FrameTime); i < n; i++) Frame();
        }

        public static void Frame()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;
            StartNew();
            Each("FixedUpdate");
            Each("Update");
            for (Pending due; (due = invokes.Where(p => p.Due <= time + 1e-6).MinBy(p => p.Due)) != null;)
            {
                invokes.Remove(due);
                if (due.Target) Call(due.Target, due.Method);
            }
            Each("LateUpdate");
            pressed.Clear();
            if (pendingScene != null)
            {
                var scene = pendingScene;
                pendingScene = null;
                Load(scene);
            }
        }

        /// <summary>Awake, then Start, once for each script whose object is active in the hierarchy.</summary>
        static void StartNew()
        {
            for (var again = true; again;)
            {
                again = false;
                foreach (var b in Scripts().Where(b => !b.awoken && b.gameObject.activeInHierarchy))
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                foreach (var b in Scripts().Where(b => !b.started))
                    if (b && b.gameObject.activeInHierarchy)
                    {
                        b.started = again = true;
                        Call(b, "Start");
                    }
            }
        }

        static List<MonoBehaviour> Scripts() => objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Each(string method)
        {
            foreach (var b in Scripts())
                if (b && b.started && b.gameObject.activeInHierarchy) Call(b, method);
        }

        /// <summary>Calls a method by name, private or not, as Unity's messages do.</summary>
        static bool Call(Component target, string method, params object[] args)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                if (m == null) continue;
                var p = m.GetParameters();
                try
                {
                    m.Invoke(target, args.Select((a, i) => a is string s && p[i].ParameterType != typeof(string)
                        ? Convert.ChangeType(s, p[i].ParameterType) : a).ToArray());
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Throw(e.InnerException);
                }
                return true;
            }
            return false;
        }

        /// <summary>Sends a message to an active object, as a UI button or an animation event does; the argument may be text.</summary>
        public static void Send(GameObject target, string method, object argument = null)
        {
            if (!target.activeInHierarchy) throw new ArgumentException(target.name + " is not active");
            var args = argument == null ? Array.Empty<object>() : new[] { argument };
            if (!target.components.ToList().Aggregate(false, (sent, c) => Call(c, method, args) | sent))
                throw new ArgumentException(target.name + " has no " + method);
        }

        /// <summary>Presses a key (by its KeyCode name) or a button for the next frame.</summary>
        public static void Press(string name) => pressed.Add(name);

        public static void SetAxis(string name, float value) => axes[name] = value;

        /// <summary>Reports a trigger contact of the first object with the second's collider.</summary>
        public static void Touch(GameObject first, GameObject second)
        {
            foreach (var b in first.components.OfType<MonoBehaviour>().ToList())
            {
                if (second.GetComponent<Collider>() is { } c) Call(b, "OnTriggerStay", c);
                if (second.GetComponent<Collider2D>() is { } c2) Call(b, "OnTriggerEnter2D", c2);
            }
        }

        /// <summary>Back to a clean state: no objects, time 0, timeScale 1, empty PlayerPrefs, the ad stand-ins as new.</summary>
        public static void Reset()
        {
            ClearScene();
            pressed.Clear();
            axes.Clear();
            singletons.Clear();
            Output.Clear();
            PlayerPrefs.values.Clear();
            PrefsFile = pendingScene = null;
            time = 0;
            Time.timeScale = 1;
            GoogleMobileAds.Api.InterstitialAd.NoFill = false;
            ChartboostSDK.Chartboost.cached.Clear();
            UnityEngine.Advertisements.Advertisement.initialized = false;
        }

        internal static void Print(string line)
        {
            Console.WriteLine(line);
            Output.Add(line);
        }
    }
}

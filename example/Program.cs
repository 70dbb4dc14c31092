// The host's part, and no more: builds the first scene, keeps PlayerPrefs in playerprefs.txt, runs frames and
// reads one command a line (see README), printing what happens.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Scenes must be registered before the first Load, because Load looks a builder up by name and an
// unknown name throws before any object is made.
Scenes.Register();
// Saved prefs are read before the first scene is built, because Load runs Awake and Start straight
// away and those scripts may read them.
Host.UsePrefsFile("playerprefs.txt");
Host.Load(args.Length > 0 ? args[0] : "StartLoading");

// The loop ends when input ends, that is, when ReadLine returns null.
for (string line; (line = Console.ReadLine()) != null;)
{
    // Repeated spaces produce no empty words, so a blank line gives an empty array; FirstOrDefault
    // then yields null and the line is skipped.
    var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Numbers are always read with a dot, so "0.5" works whatever the machine's locale is. A
    // malformed number throws, and the catch below reports it.
    float Number(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
    try
    {
        switch (w.FirstOrDefault())
        {
            case null:
                continue;
            case "wait":
                // Run rounds seconds / 0.02 to a frame count. For example, "wait 1" runs 50 frames
                // and "wait 0.005" runs none.
                Host.Run(Number(1));
                break;
            case "call":
                // The optional argument is null when absent, so Send passes none. The frame
                // afterwards lets the result happen, for example a LoadLevel, which only takes
                // effect at the end of a frame.
                Host.Send(Host.Find(w[1]), w[2], w.ElementAtOrDefault(3));
                Host.Frame();
                break;
            case "key":
                // A press lasts only until the end of the next frame, so the frame must follow at
                // once.
                Host.Press(w[1]);
                Host.Frame();
                break;
            case "axis":
                // An axis value stays set until it is changed; no frame is run here.
                Host.SetAxis(w[1], Number(2));
                break;
            case "touch":
                Host.Touch(Host.Find(w[1]), Host.Find(w[2]));
                Host.Frame();
                break;
            case "move":
                Host.Find(w[1]).transform.position = new Vector3(Number(2), Number(3), Number(4));
                Host.Frame();
                break;
            // The guarded case must come before the plain "show", or a named object would be
            // listed as the whole scene.
            case "show" when w.Length > 1:
                var o = Host.Find(w[1]);
                Console.WriteLine($"{o.name}: {(o.activeInHierarchy ? "active" : "inactive")}, position {o.transform.position}, " +
                    $"angles {o.transform.localEulerAngles}{(o.GetComponent<Text>() is { } t ? ", text \"" + t.text + "\"" : "")}" +
                    $"{(o.GetComponent<Image>()?.sprite is { } s ? ", sprite " + s.name : "")}");
                break;
            case "show":
                Console.WriteLine(string.Join(", ", Host.ActiveObjects.Select(a => a.name)));
                break;
            default:
                Console.WriteLine("commands: wait SECONDS, call OBJECT METHOD [ARG], key NAME, axis NAME VALUE, touch OBJECT OTHER, move OBJECT X Y Z, show [OBJECT]");
                break;
        }
    }
    catch (Exception e)
    {
        // A missing word, an unknown or inactive object, or a bad number ends only that line;
        // reading continues.
        Console.WriteLine("error: " + e.Message);
    }
}

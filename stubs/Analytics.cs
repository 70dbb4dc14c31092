// Stand-in for the Flurry analytics plug-in (namespace Analytics). Not its code: nothing is sent; sessions and
// events are printed.
using UnityEngine;

namespace Analytics
{
    /// <summary>The one instance, made on first use on an object of its own.</summary>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        public static T Instance =>
            (T)(Host.singletons.TryGetValue(typeof(T), out var made) ? made : Host.singletons[typeof(T)] = new GameObject(typeof(T).Name).AddComponent<T>());
    }

    public class Flurry : MonoSingleton<Flurry>
    {
        public void StartSession(string apiKeyIOS, string apiKeyAndroid) => Host.Print("analytics: session started");

        public void LogEvent(string eventName) => Host.Print("analytics: event " + eventName);
    }
}

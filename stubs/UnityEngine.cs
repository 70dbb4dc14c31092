// Stand-in for Unity's object model (UnityEngine): objects, components, transforms and the MonoBehaviour
// surface that the game's scripts call. Not Unity's code; Host runs it headless.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string ownName;
        internal bool destroyed;

        public virtual string name { get => ownName; set => ownName = value; }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public override string ToString() => name;

        /// <summary>Copies a GameObject, or the object of a component, and returns the same kind.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = (original as GameObject ?? ((Component)original).gameObject).Clone();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return original is Component c ? copy.GetComponent(c.GetType()) : copy;
        }

        /// <summary>
        /// Destroy removes the object at once in this stub, unlike Unity, which destroys it at the
        /// end of the current frame.
        /// </summary>
        public static void Destroy(Object obj) => DestroyImmediate(obj);

        public static void DestroyImmediate(Object obj)
        {
            if (obj is GameObject g) g.Remove();
            else if (obj is Component c) c.gameObject.components.Remove(c);
            obj.destroyed = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new();
        bool active = true;
        public string tag = "Untagged";

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            var transformType = components.FirstOrDefault(typeof(Transform).IsAssignableFrom);
            transform = (Transform)AddComponent(transformType ?? typeof(Transform));
            foreach (var type in components.Where(t => t != transformType)) AddComponent(type);
            Host.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here. Unity also calls OnEnable or OnDisable on the object's
        /// scripts when its active state changes.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds a component with its serialized array fields empty, as Unity's serializer leaves them.</summary>
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            for (var t = type; t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.FieldType.IsArray && f.GetValue(component) == null && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
                        f.SetValue(component, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            components.Add(component);
            return component;
        }

        /// <summary>Finds an active object by name.</summary>
        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

        internal GameObject Clone()
        {
            var copy = new GameObject(name + "(Clone)") { tag = tag, active = active };
            foreach (var c in components.Where(c => c != transform))
            {
                var part = c.Copy();
                part.gameObject = copy;
                copy.components.Add(part);
            }
            foreach (var child in transform.children.ToList())
            {
                var childCopy = child.gameObject.Clone();
                childCopy.transform.parent = copy.transform;
                childCopy.transform.localPosition = child.localPosition;
                childCopy.transform.localEulerAngles = child.localEulerAngles;
            }
            return copy;
        }

        internal void Remove()
        {
            foreach (var child in transform.children.ToList()) DestroyImmediate(child.gameObject);
            transform.parent = null;
            Host.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public Animation animation => GetComponent<Animation>();

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        /// <summary>
        /// This is a shallow copy, so fields that point at the original's objects keep pointing
        /// there. Unity's Instantiate points references within the copied hierarchy at their copies
        /// instead.
        /// </summary>
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Calls the named method, private or not, after that many seconds of game time.</summary>
        public void Invoke(string methodName, float time) => Host.invokes.Add(new Host.Pending(this, methodName, Host.time + time));

        public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(p => p.Target == this && p.Method == methodName);

        public static void print(object message) => Debug.Log(message);

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    /// <summary>Position and rotation, each kept relative to the parent.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new();

        public Vector3 localPosition { get; set; }
        public Vector3 localEulerAngles { get; set; }

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? Quaternion.Euler(localEulerAngles) : parentTransform.rotation * Quaternion.Euler(localEulerAngles);
            set => localEulerAngles = (parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value).eulerAngles;
        }

        /// <summary>Setting the parent keeps the world position and rotation, as Unity does.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var (p, r) = (position, rotation);
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                (position, rotation) = (p, r);
            }
        }

        public Vector3 right => rotation * new Vector3(1, 0, 0);
        public Vector3 up => rotation * new Vector3(0, 1, 0);
        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public Transform GetChild(int index) => children[index];

        /// <summary>Moves along this transform's own axes.</summary>
        public void Translate(Vector3 translation) => position = position + rotation * translation;
    }

    public class RectTransform : Transform
    {
    }

    public class Camera : Behaviour
    {
    }

    public class Animation : Behaviour
    {
        public void Play(string animation) => Host.Print("animation: " + name + " plays " + animation);

        /// <summary>
        /// Does nothing in this stub, where Unity stops the named animation.
        /// </summary>
        public void Stop(string name)
        {
        }
    }

    public class AudioClip : Object
    {
    }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;
        public bool loop;
        public AudioRolloffMode rolloffMode;

        public void Play() => Host.Print("sound: " + clip?.name);

        /// <summary>
        /// Does nothing in this stub, where Unity stops the clip that is playing.
        /// </summary>
        public void Stop()
        {
        }
    }

    public class Collider : Component
    {
    }

    public class Collider2D : Component
    {
    }

    public class Material : Object
    {
    }

    public class Sprite : Object
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored in this stub. Unity adds the required component when a script with
        /// this attribute is added.
        /// </summary>
        public RequireComponent(Type type)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

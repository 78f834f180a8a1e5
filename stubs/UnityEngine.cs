// Plain stand-in for the Unity engine: what the scripts call; Engine plays Unity's part.
using System.Numerics;
using System.Reflection;
using UnityEngine;

namespace UnityEngine
{
    public record struct Color(float r, float g, float b, float a)
    {
        public static readonly Color white = new(1, 1, 1, 1), clear = new(0, 0, 0, 0);

        public static Color Lerp(Color a, Color b, float t) =>
            new(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
    }

    public enum RigidbodyConstraints { None = 0, FreezeRotation = 112 }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public class GameObject
    {
        public string tag;
        public readonly Transform transform;
        /// <summary>
        /// A writable field here; in Unity activeSelf is read-only and changed through SetActive.
        /// </summary>
        public bool activeSelf = true;
        internal readonly List<Component> components = new();

        public GameObject()
        {
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            // Awake runs even on an inactive object here, while Unity defers it until the object
            // is activated.
            Engine.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// A message no component handles is silently dropped, where Unity by default logs an
        /// error; any component type is tried, not only MonoBehaviours.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var component in components)
                Engine.Call(component, methodName, value);
        }

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag);
    }

    public class Component
    {
        public GameObject gameObject;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform : Component
    {
        public Vector3 position, forward;
        public Quaternion rotation;
        readonly List<Transform> children = new();

        public Transform GetChild(int index) => children[index];
        public void SetParent(Transform parent) => parent.children.Add(this);
        /// <summary>
        /// Only sets forward; unlike Unity, rotation is left unchanged.
        /// </summary>
        public void LookAt(Transform target) => forward = Vector3.Normalize(target.position - position);
    }

    public class Collider : Component { }

    public class Rigidbody : Component { public RigidbodyConstraints constraints; }

    public class TrailRenderer : Behaviour { }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> bools = new();
        public void SetBool(string name, bool value) => bools[name] = value;
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour { public Color color = Color.white; }
}

public static class Engine
{
    internal static readonly List<GameObject> objects = new();
    internal static readonly List<(MonoBehaviour target, string method, double due)> invokes = new();
    static readonly HashSet<MonoBehaviour> started = new();
    internal static double time;

    public static void NewScene()
    {
        objects.Clear();
        invokes.Clear();
        started.Clear();
        time = 0;
    }

    public static void Frame(float deltaTime)
    {
        foreach (var behaviour in objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray())
        {
            if (!behaviour.enabled) continue;
            if (started.Add(behaviour)) Call(behaviour, "Start");
            Call(behaviour, "Update");
        }
        time += deltaTime;
        foreach (var due in invokes.Where(i => i.due <= time).ToArray())
        {
            invokes.Remove(due);
            Call(due.target, due.method);
        }
    }

    internal static void Call(object target, string method, params object[] args) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
}

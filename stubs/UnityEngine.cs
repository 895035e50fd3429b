// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement,
// UnityEngine.Events, UnityEngine.Advertisements). Not the engine: a plain host that lets the game's
// scripts run. It keeps the loaded scene's objects, calls the scripts' messages by name (Awake,
// OnEnable, OnDisable, Start, Update, and what SendMessage names), runs coroutines on scaled time
// and loads the scenes that the host registered with Engine. No rendering, physics, audio or
// animation: an Animator only keeps its bools, an AudioSource its clip.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Removes the object from the scene at once, running OnDisable first; Unity takes any
        /// Object and finishes destruction after the current Update loop.
        /// </summary>
        public static void Destroy(GameObject obj) { Engine.Destroy(obj); }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool on, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject { get { return this; } }

        /// <summary>
        /// Adds the component without calling Awake or OnEnable, even on an active object in a live
        /// scene; Unity calls both at once for an active object, while here they wait for Load or
        /// SetActive.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!Engine.live || destroyed) return;
            if (value && !on) Engine.Enable(this);
            else if (!value && on) Engine.Disable(this);
        }

        /// <summary>
        /// Gives null for a tag that no active object carries, defined or not, unlike Unity, which
        /// throws for a tag missing from the project's tag list.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.Objects.Find(o => o.activeSelf && o.tag == tag); }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

        /// <summary>Calls the method on each script of this object, when it is active.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (!activeSelf) return;
            // A script without the method is skipped silently, unlike Unity's default, which logs
            // an error when no receiver is found.
            foreach (MonoBehaviour script in Scripts()) Engine.Send(script, methodName, value);
        }

        internal List<MonoBehaviour> Scripts() { return components.OfType<MonoBehaviour>().ToList(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) { Engine.Run(this, routine, null); }

        public void StartCoroutine(string methodName)
        {
            Engine.Run(this, (IEnumerator)GetType().GetMethod(methodName, Engine.Any).Invoke(this, null), methodName);
        }

        public void StopCoroutine(string methodName) { Engine.Stop(this, methodName); }
        public void StopAllCoroutines() { Engine.Stop(this, null); }
    }

    /// <summary>The host's side: scenes in build order, frames, and the loaded scene's objects.</summary>
    public static class Engine
    {
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly List<string> names = new List<string>();
        static readonly List<Action> builders = new List<Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int pending = -1, frame;
        static double now;
        internal static bool live;

        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static string Scene { get; private set; }
        public static bool Quit { get; internal set; }

        public static void AddScene(string name, Action build)
        {
            names.Add(name);
            builders.Add(build);
        }

        /// <summary>Destroys every object of the loaded scene, then builds and wakes scene index.</summary>
        public static void Load(int index)
        {
            foreach (GameObject o in Objects.ToArray()) Destroy(o);
            pending = -1;
            live = false;
            Scene = names[index];
            builders[index]();
            live = true;
            Debug.Log("Scene " + Scene + " loaded");
            foreach (GameObject o in Objects.ToArray())
                if (o.activeSelf && !o.on && !o.destroyed) Enable(o);
        }

        /// <summary>One frame: Start, Update, due coroutines, then a pending scene load.</summary>
        public static void Frame(double seconds)
        {
            frame++;
            Time.deltaTime = (float)(seconds * Time.timeScale);
            now += seconds * Time.timeScale;
            List<MonoBehaviour> scripts = Objects.Where(o => o.on).SelectMany(o => o.Scripts()).ToList();
            foreach (MonoBehaviour s in scripts)
                if (!s.started && s.enabled && s.gameObject.on) { s.started = true; Send(s, "Start", null); }
            foreach (MonoBehaviour s in scripts)
                if (s.started && s.enabled && s.gameObject.on) Send(s, "Update", null);
            foreach (Routine r in routines.ToArray())
                if (r.frame < frame && r.due <= now + 1e-6 && routines.Contains(r)) Step(r);
            if (pending >= 0) Load(pending);
        }

        internal static void Request(int index) { pending = index; }
        internal static void Request(string name) { pending = names.IndexOf(name); }

        internal static void Enable(GameObject o)
        {
            o.on = true;
            foreach (MonoBehaviour s in o.Scripts())
            {
                if (!s.awoken) { s.awoken = true; Send(s, "Awake", null); }
                Send(s, "OnEnable", null);
            }
        }

        internal static void Disable(GameObject o)
        {
            o.on = false;
            routines.RemoveAll(r => r.owner.gameObject == o);
            foreach (MonoBehaviour s in o.Scripts()) Send(s, "OnDisable", null);
        }

        internal static void Destroy(GameObject o)
        {
            if (o.on) Disable(o);
            o.destroyed = true;
            Objects.Remove(o);
        }

        internal static void Send(MonoBehaviour script, string message, object value)
        {
            Type type = script.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
                methods[(type, message)] = method = type.GetMethod(message, Any);
            if (method == null) return;
            try { method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string name;
            public double due;
            public int frame;
        }

        internal static void Run(MonoBehaviour owner, IEnumerator body, string name)
        {
            Routine routine = new Routine { owner = owner, body = body, name = name };
            routines.Add(routine);
            Step(routine);
        }

        /// <summary>Stops the owner's coroutines started under name, or all of them when name is null.</summary>
        internal static void Stop(MonoBehaviour owner, string name)
        {
            routines.RemoveAll(r => r.owner == owner && (name == null || r.name == name));
        }

        static void Step(Routine routine)
        {
            routine.frame = frame;
            try
            {
                if (routine.body.MoveNext())
                {
                    routine.due = now + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
                    return;
                }
            }
            catch (Exception e) { Report(e); }
            routines.Remove(routine);
        }

        static void Report(Exception e) { Debug.Log(e.GetType().Name + ": " + e.Message); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static void LoadLevel(int index) { Engine.Request(index); }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.Quit = true;
        }

        /// <summary>
        /// Only logs the address, unlike Unity, which hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int value) ? value : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return a + b * -1; }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
        internal static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = dot < 0 ? -1 : 1, wa = 1 - t, wb = t;
            dot = Math.Abs(dot);
            if (dot < 0.9995)
            {
                double angle = Math.Acos(dot), sin = Math.Sin(angle);
                wa = Math.Sin((1 - t) * angle) / sin;
                wb = Math.Sin(t * angle) / sin;
            }
            wb *= sign;
            return new Quaternion((float)(wa * a.x + wb * b.x), (float)(wa * a.y + wb * b.y), (float)(wa * a.z + wb * b.z), (float)(wa * a.w + wb * b.w));
        }

        /// <summary>Turns forward to look along direction, with no roll: the yaw, then the pitch.</summary>
        internal static Quaternion LookRotation(Vector3 direction)
        {
            double yaw = Math.Atan2(direction.x, direction.z) / 2;
            double pitch = -Math.Asin(direction.y / Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z)) / 2;
            return new Quaternion((float)(Math.Cos(yaw) * Math.Sin(pitch)), (float)(Math.Sin(yaw) * Math.Cos(pitch)),
                (float)(-Math.Sin(yaw) * Math.Sin(pitch)), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(u, v) * 2;
            return v + t * q.w + Vector3.Cross(u, t);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }

        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color blue { get { return new Color(0, 0, 1); } }
        public static Color cyan { get { return new Color(0, 1, 1); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f); } }
        public static Color black { get { return new Color(0, 0, 0); } }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        /// <summary>Moves along the transform's own axes.</summary>
        public void Translate(Vector3 translation) { position = position + rotation * translation; }

        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
    }

    public enum RigidbodyConstraints { None = 0, FreezePositionZ = 8, FreezeAll = 126 }

    public class Rigidbody : Component { public RigidbodyConstraints constraints; }
    public class Collider : Component { }
    public class Collision { }
    public class Animation : Behaviour { }
    public class Sprite : Object { }
    public class Material : Object { public Color color; }
    public class AudioClip : Object { public float length; }
    public class AudioSource : Behaviour { public AudioClip clip; }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void Invoke() { foreach (UnityAction call in calls) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public readonly UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// A name that was never registered gives index -1, so nothing loads and nothing is logged;
        /// Unity logs an error for a scene missing from the build.
        /// </summary>
        public static void LoadScene(string sceneName) { Engine.Request(sceneName); }
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>Unity Ads: only the namespace is used.</summary>
    public static class Advertisement { }
}

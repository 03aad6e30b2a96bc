// Stand-in for the Unity engine: only the members that the game's scripts call, plus Engine, the
// host's part, which runs frames. Nothing is drawn or played: sounds and scene loads print a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly List<(float time, Object owner, string method, Action action)> Pending = new List<(float, Object, string, Action)>();

        // Awake at AddComponent; here Start once before the first Update, then Update, on active
        // objects and enabled behaviours; then what Invoke, coroutines and Destroy made due.
        public static void Frame(float seconds)
        {
            Time.time += seconds * Time.timeScale;
            List<MonoBehaviour> live = Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();
            foreach (MonoBehaviour b in live.Where(b => !b.started).ToList())
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (MonoBehaviour b in live.Where(b => b.enabled && b.gameObject.activeInHierarchy))
                b.Call("Update");
            foreach (var p in Pending.Where(p => p.time <= Time.time).ToList())
                if (Pending.Remove(p) && p.owner)
                    p.action();
        }

        public static void Reset()
        {
            Objects.ForEach(o => o.destroyed = true);
            Objects.Clear();
            Pending.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            PlayerPrefs.Load(null);
        }

        internal static void Later(float delay, Object owner, string method, Action action)
        {
            Pending.Add((Time.time + delay, owner, method, action));
        }

        internal static void Cancel(Object owner, string method)
        {
            Pending.RemoveAll(p => ReferenceEquals(p.owner, owner) && p.method == method);
        }
    }

#pragma warning disable 660, 661
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal virtual bool Alive { get { return !destroyed; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && o.Alive; }
        public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        /// <summary>
        /// ToString gives the bare name, unlike Unity, which appends the type in brackets; log
        /// lines such as "PlayOneShot GameOver_Sound" rely on it.
        /// </summary>
        public override string ToString() { return name; }

        public static void Destroy(Object obj, float t = 0)
        {
            Engine.Later(t, obj, null, () => obj.destroyed = true);
        }
    }
#pragma warning restore 660, 661

    public sealed class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag, unlike Unity, which throws for a tag not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform;
        bool active = true;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.Objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return this && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { active = value; }

        /// <summary>
        /// AddComponent calls Awake at once even on an inactive object, unlike Unity, which waits
        /// until the object becomes active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { name = name, gameObject = this };
            components.Add(c);
            (c as MonoBehaviour)?.Call("Awake");
            return c;
        }

        public T GetComponent<T>() { return GetComponents<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public static GameObject Find(string name)
        {
            return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal override bool Alive { get { return gameObject.Alive; } }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        /// <summary>
        /// parent is a plain field, so a child's position does not follow its parent, unlike
        /// Unity's world position.
        /// </summary>
        public Transform parent;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
        }

        public void Invoke(string methodName, float time) { Engine.Later(time, this, methodName, () => Call(methodName)); }
        public void CancelInvoke(string methodName) { Engine.Cancel(this, methodName); }
        /// <summary>
        /// The coroutine goes on while its object is inactive, unlike Unity, which stops coroutines
        /// when the object is deactivated.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Engine.Later((routine.Current as WaitForSeconds)?.seconds ?? 0, this, null, () => StartCoroutine(routine));
        }
        public static void print(object message) { Debug.Log(message); }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        /// <summary>
        /// Time.time is a plain field advanced by Engine.Frame, unlike Unity's read-only property.
        /// </summary>
        public static float time, timeScale = 1;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static float Distance(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public enum TextAnchor { LowerCenter }

    // Values live in memory; once Load names a file, they are read from it and every SetInt
    // writes it back as key=value lines.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> prefs = new Dictionary<string, int>();
        static string file;

        public static void Load(string path)
        {
            file = path;
            prefs = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).Where(p => p.Length == 2).ToDictionary(p => p[0].Trim(), p => int.Parse(p[1])) : new Dictionary<string, int>();
        }

        public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out int v) ? v : defaultValue; }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
            if (file != null)
                File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        /// <summary>
        /// Loading a level only prints its index, unlike Unity, which replaces the current scene's
        /// objects.
        /// </summary>
        public static void LoadLevel(int index) { Debug.Log("LoadLevel " + index); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class AudioClip : Object { }
    public class AudioListener : Behaviour { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { Debug.Log("PlayOneShot " + clip); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
    public class Image : Behaviour { public Color32 color; }
    public class Slider : Behaviour { }
}

namespace UnityEngine.SocialPlatforms { }
namespace UnityStandardAssets.CrossPlatformInput { }

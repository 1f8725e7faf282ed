// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), a host
// this machine lacks. It holds the members the game's scripts call, plus what a host needs to build
// a scene and step its player loop. The log is standard error; sound and vibration are lines in it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeFieldAttribute : Attribute
    {
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1f, 0f, 0f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // As in Unity, the upper bound is left out.
        public static int Range(int min, int max) => random.Next(min, max);
    }

    /// <summary>
    /// Integers kept in one small file beside the program, so that they are still there when it
    /// starts again. A key never set reads 0.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save() => File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);

        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public static class Handheld
    {
        public static void Vibrate() => Debug.Log("Vibrate");
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class AudioSource : Component
    {
        public void Play() => Debug.Log("Sound: " + gameObject.name);
    }

    public class GameObject
    {
        public string name;
        public GameObject parent;
        readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            PlayerLoop.objects.Add(this);
        }

        // A closed panel hides all that it holds.
        public bool activeInHierarchy => active && (parent == null || parent.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal IEnumerable<MonoBehaviour> behaviours => components.OfType<MonoBehaviour>();
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Debug.Log(message);

        // The coroutine runs up to its first yield at once.
        public void StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(routine);

        public void Invoke(string methodName, float time) => PlayerLoop.invokes.Add((PlayerLoop.now + time, this, methodName));
    }

    /// <summary>
    /// The player loop, stepped by the host one frame at a time with the deltaTime it gives.
    /// </summary>
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(float time, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
        static readonly List<(float time, IEnumerator routine)> waiting = new List<(float, IEnumerator)>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        internal static float now;

        internal static void Clear()
        {
            objects.Clear();
            invokes.Clear();
            waiting.Clear();
            started.Clear();
        }

        /// <summary>
        /// Awake then Start on components new since the last frame, then Update, the coroutines
        /// whose wait is over, the Invokes whose time has come, and LateUpdate.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            now += deltaTime;
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.behaviours).ToList();
            List<MonoBehaviour> fresh = behaviours.Where(started.Add).ToList();
            fresh.ForEach(b => Call(b, "Awake"));
            fresh.ForEach(b => Call(b, "Start"));
            behaviours.Where(b => b.gameObject.activeInHierarchy).ToList().ForEach(b => Call(b, "Update"));
            foreach (var w in waiting.Where(w => w.time <= now).ToList())
            {
                waiting.Remove(w);
                Run(() => Resume(w.routine));
            }
            foreach (var i in invokes.Where(i => i.time <= now).ToList())
            {
                invokes.Remove(i);
                Call(i.target, i.method);
            }
            behaviours.Where(b => b.gameObject.activeInHierarchy).ToList().ForEach(b => Call(b, "LateUpdate"));
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                waiting.Add((now + ((routine.Current as WaitForSeconds)?.seconds ?? 0f), routine));
            }
        }

        static void Call(MonoBehaviour target, string method)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info != null)
            {
                Run(() => info.Invoke(target, null));
            }
        }

        /// <summary>
        /// As in Unity, an exception in a script is written to the log and the game goes on.
        /// </summary>
        public static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogError(e is TargetInvocationException ? e.InnerException : e);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = string.Empty;
        public Color color;
    }

    public class Image : Component
    {
        float fill = 1f;
        public Color color;

        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0f, 1f);
        }
    }

    public class Button : Component
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call) => listeners.Add(call);

            public void Invoke() => listeners.ForEach(l => l());
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene() => active;

        // The new scene starts from no objects; the host then builds them.
        public static void LoadScene(int buildIndex)
        {
            PlayerLoop.Clear();
            active = new Scene { buildIndex = buildIndex };
        }
    }
}

// Stand-in for the Unity engine (UnityEngine): the members the game calls, and a player loop
// (Player) with which a host - the example or a test - plays Unity's part. No rendering, no
// device, no Android: Android calls are only recorded and printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Creating a GameObject or adding a component queues it in Player's lists; each Player.Frame
    /// advances the clock, turns keys pressed since the last frame into key-downs, greets new
    /// components, then sends Update, steps coroutines and fires due repeating invokes, all by
    /// reflection on method names.
    /// </summary>
    public class Object
    {
        string _name;
        public virtual string name { get { return _name; } set { _name = value; } }

        /// <summary>
        /// Does nothing here, unlike Unity, which keeps the object when a new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        /// <summary>
        /// Only detaches a component; a GameObject passed here stays in the scene, unlike Unity,
        /// which destroys it.
        /// </summary>
        public static void DestroyImmediate(Object obj)
        {
            Component c = obj as Component;
            if (c != null) c.gameObject.components.Remove(c);
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            Player.scene.Add(this);
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T), true);
            c.gameObject = this;
            components.Add(c);
            Player.Send(c, "Awake");
            Player.fresh.Add(c);
            return c;
        }

        public static GameObject Find(string name)
        {
            return Player.scene.Find(g => g.name == name);
        }

        /// <summary>What native code does with UnitySendMessage: calls the method on every component; a method without parameters ignores the value.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A method no component has is silently ignored, unlike Unity, whose SendMessage logs
            // an error without a receiver.
            foreach (Component c in components.ToArray())
                if (!Player.Send(c, methodName, value)) Player.Send(c, methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
    }

    public class Transform : Component { }
    public class Behaviour : Component { }
    public class AudioSource : Behaviour { }
    public sealed class Coroutine { }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // The yielded value is never read, so each step resumes one frame later, unlike Unity,
            // which honours WaitForSeconds and nested coroutines.
            if (routine.MoveNext()) Player.coroutines.Add(new KeyValuePair<Component, IEnumerator>(this, routine));
            return new Coroutine();
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Player.invokes.Add(new Player.Repeating { target = this, method = methodName, due = Player.clock + time, rate = repeatRate });
        }
    }

    /// <summary>The player loop: frames on a clock that advances 1/targetFrameRate per frame.</summary>
    public static class Player
    {
        internal class Repeating { public Component target; public string method; public float due; public float rate; }

        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<Component> fresh = new List<Component>();
        internal static List<KeyValuePair<Component, IEnumerator>> coroutines = new List<KeyValuePair<Component, IEnumerator>>();
        internal static List<Repeating> invokes = new List<Repeating>();
        internal static float clock;

        static float FrameTime { get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30); } }

        public static void Frame()
        {
            clock += FrameTime;
            Input.BeginFrame();
            // New components are never sent Start here, unlike Unity, which calls Start before a
            // component's first Update.
            Component[] starting = fresh.ToArray();
            fresh.Clear();
            foreach (Component c in starting)
            {
                Send(c, "OnApplicationPause", false);
                Send(c, "OnApplicationFocus", true);
            }
            foreach (Component c in scene.SelectMany(g => g.components).ToArray())
                if (Alive(c)) Send(c, "Update");
            foreach (var co in coroutines.ToArray())
                if (!Alive(co.Key) || !co.Value.MoveNext()) coroutines.Remove(co);
            foreach (Repeating r in invokes.ToArray())
                for (int n = 0; r.due <= clock && n < 100 && Alive(r.target); n++, r.due += r.rate) Send(r.target, r.method);
        }

        /// <summary>Runs frames until the clock has advanced by the given seconds.</summary>
        public static void Step(float seconds)
        {
            float end = clock + seconds;
            while (clock < end - 0.0001f) Frame();
        }

        public static void Quit()
        {
            foreach (Component c in scene.SelectMany(g => g.components).ToArray()) Send(c, "OnApplicationQuit");
        }

        static bool Alive(Component c) { return c.gameObject.components.Contains(c); }

        internal static bool Send(object target, string method, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                    null, args.Select(a => a == null ? typeof(string) : a.GetType()).ToArray(), null);
                if (m != null) { m.Invoke(target, args); return true; }
            }
            return false;
        }
    }

    public enum RuntimePlatform { OSXEditor, IPhonePlayer, Android, WindowsPlayer, WindowsEditor }
    public enum KeyCode { Escape }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
        public static int targetFrameRate = -1;
        public static string lastURL;
        static string _persistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistentData");

        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(_persistentDataPath); return _persistentDataPath; }
            set { _persistentDataPath = value; }
        }

        public static void OpenURL(string url)
        {
            lastURL = url;
            Console.WriteLine("OpenURL " + url);
        }
    }

    public static class Input
    {
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>();

        /// <summary>The host presses a key: GetKeyDown answers true for it in the next frame.</summary>
        public static void Press(KeyCode key) { pressed.Add(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        internal static void BeginFrame()
        {
            down = pressed;
            pressed = new HashSet<KeyCode>();
        }
    }

    public static class Time
    {
        public static float realtimeSinceStartup { get { return Player.clock; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("[error] " + message); }
    }

    public static class Mathf
    {
        public static int Max(int a, int b) { return Math.Max(a, b); }
        public static int Min(int a, int b) { return Math.Min(a, b); }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
    }

    public static class PlayerPrefs
    {
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Load()
        {
            if (!File.Exists(FilePath)) return new Dictionary<string, string>();
            return File.ReadAllLines(FilePath).Select(l => l.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1]);
        }

        public static bool HasKey(string key) { return Load().ContainsKey(key); }

        public static int GetInt(string key)
        {
            string v;
            return Load().TryGetValue(key, out v) ? int.Parse(v) : 0;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, string> prefs = Load();
            prefs[key] = value.ToString();
            File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        /// <summary>Reads Resources/&lt;path&gt;.* beside the program; null when there is no such file.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string dir = Path.GetDirectoryName(full);
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(full) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            // Only a TextAsset comes back; any other T gives null, unlike Unity, which loads every
            // asset type.
            return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } as T;
        }
    }

    /// <summary>No Android here: every call is recorded in Calls and printed; nothing ever calls back.</summary>
    public class AndroidJavaObject : IDisposable
    {
        public static List<string> Calls = new List<string>();
        protected string className;

        public AndroidJavaObject(string className) { this.className = className; }

        public void Call(string methodName, params object[] args) { Record(methodName, args); }
        public void CallStatic(string methodName, params object[] args) { Record(methodName, args); }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            Record(methodName, args);
            // Returns an object for the same class whatever Java would return; a ReturnType other
            // than AndroidJavaObject makes this cast throw.
            return (ReturnType)(object)new AndroidJavaObject(className);
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            return (FieldType)(object)new AndroidJavaObject(className);
        }

        public void Dispose() { }

        void Record(string methodName, object[] args)
        {
            string call = className + "." + methodName + "(" + string.Join(", ", args) + ")";
            Calls.Add(call);
            Console.WriteLine("[android] " + call);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

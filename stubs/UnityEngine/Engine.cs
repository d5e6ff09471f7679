// Stand-in for the Unity engine's player loop and services: Time, Input, PlayerPrefs, Resources, Application, Debug,
// and Engine, the part a host drives (scenes, prefabs, frames, keys).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>What a host does to run the scripts: registers scenes and prefabs, steps frames, holds keys.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object target, float due)> destroys = new List<(Object, float)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, GameObject> resources = new Dictionary<string, GameObject>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static string pendingLevel;

        /// <summary>Script exceptions seen since the start, as "Script.Message: error".</summary>
        public static readonly List<string> Errors = new List<string>();
        public static bool QuitRequested { get; internal set; }

        /// <summary>A fresh start of the program: empty scene, time 0, saved PlayerPrefs read again at first use.</summary>
        public static void Reset()
        {
            objects.Clear(); destroys.Clear(); scenes.Clear(); resources.Clear(); keys.Clear(); Errors.Clear();
            pendingLevel = null; QuitRequested = false;
            Time.time = Time.levelLoadTime = 0;
            Application.loadedLevelName = "";
            Application.systemLanguage = SystemLanguage.English;
            PlayerPrefs.values = null;
            Physics.Reset();
            UnityEngine.Advertisements.Advertisement.Reset();
            GoogleMobileAd.Reset();
            UnionAssets.FLE.UM_GameServiceManager.Reset();
        }

        public static void AddScene(string name, Action build) => scenes[name] = build;

        /// <summary>Takes an object out of the scene to serve as a prefab, under a Resources name if one is given.</summary>
        public static GameObject Prefab(GameObject root, string resourceName = null)
        {
            root.LeaveScene();
            if (resourceName != null) resources[resourceName] = root;
            return root;
        }

        public static void Hold(KeyCode key, bool down) { if (down) keys.Add(key); else keys.Remove(key); }

        internal static void Report(string where, Exception e)
        {
            string line = where + ": " + e.GetType().Name + ": " + e.Message;
            Errors.Add(line);
            Console.Error.WriteLine("Exception in " + line + Environment.NewLine + e.StackTrace);
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList());

        static void Send(string message)
        {
            foreach (var b in Behaviours())
                if (b.isActiveAndEnabled && b.started) b.Invoke(message);
        }

        /// <summary>One frame: pending Awakes and Starts, FixedUpdate, physics, Update, state behaviours,
        /// due destroys, a pending level load.</summary>
        public static void Step()
        {
            Time.time += Time.deltaTime;
            for (bool again = true; again;)
            {
                again = false;
                foreach (var b in Behaviours().Where(b => !b.awoken && b.gameObject.activeInHierarchy))
                {
                    b.awoken = again = true;
                    b.Invoke("Awake");
                }
                foreach (var b in Behaviours().Where(b => !b.started && b.isActiveAndEnabled))
                {
                    b.started = again = true;
                    b.Invoke("Start");
                }
            }
            Send("FixedUpdate");
            Physics.Step();
            Send("Update");
            foreach (var animator in objects.ToList().SelectMany(g => g.GetComponents<Animator>()))
                if (animator.isActiveAndEnabled) animator.UpdateStates();
            foreach (var d in destroys.Where(d => d.due <= Time.time + 1e-4f).ToList())
            {
                destroys.Remove(d);
                if (!d.target) continue;
                if (d.target is GameObject g)
                {
                    g.transform.parent?.children.Remove(g.transform);
                    g.Kill();
                }
                else if (d.target is Component c)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
            if (pendingLevel != null) Load();
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !QuitRequested; i++) Step();
        }

        static void Load()
        {
            string name = pendingLevel;
            pendingLevel = null;
            if (!scenes.TryGetValue(name, out var build))
            {
                Console.Error.WriteLine("Level '" + name + "' couldn't be loaded because it is not registered.");
                return;
            }
            foreach (var root in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) root.Kill();
            destroys.RemoveAll(d => !d.target);
            Application.loadedLevelName = name;
            Time.levelLoadTime = Time.time;
            build();
        }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame here lasts exactly 0.02 seconds, so Run(1) steps 50 frames and Step sends
        /// FixedUpdate once per frame, whereas in Unity deltaTime varies from frame to frame and
        /// FixedUpdate can run zero or several times in one frame.
        /// </summary>
        public const float deltaTime = 0.02f;
        public const float fixedDeltaTime = 0.02f;
        public static float time { get; internal set; }
        internal static float levelLoadTime;
        public static float timeSinceLevelLoad => time - levelLoadTime;
    }

    /// <summary>
    /// Only these two keys exist here, while Unity's KeyCode has many more.
    /// </summary>
    public enum KeyCode { A, D }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);
    }

    /// <summary>Saved values, kept in a file in the working folder: read at first use, written by Application.Quit.</summary>
    public static class PlayerPrefs
    {
        public const string FileName = "PlayerPrefs.txt";
        internal static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FileName))
                    foreach (var line in File.ReadAllLines(FileName).Select(l => l.Split('\t', 3)).Where(p => p.Length == 3))
                        values[line[0]] = line[1] == "i" ? int.Parse(line[2], CultureInfo.InvariantCulture)
                            : line[1] == "f" ? float.Parse(line[2], CultureInfo.InvariantCulture) : (object)line[2];
                return values;
            }
        }

        public static void Save() => File.WriteAllLines(FileName, Values.Select(p =>
            p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));

        public static int GetInt(string key) => Values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key) => Values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetFloat(string key, float value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value;
        public static void DeleteAll() => Values.Clear();
        /// <summary>Every saved key and value, for the host's show command.</summary>
        public static IEnumerable<KeyValuePair<string, object>> All => Values.OrderBy(p => p.Key, StringComparer.Ordinal);
    }

    public static class Resources
    {
        /// <summary>
        /// Finds only prefabs registered through Engine.Prefab under that exact name, so any other
        /// path gives null, whereas Unity loads any asset kept under a Resources folder.
        /// </summary>
        public static Object Load(string path) => Engine.resources.TryGetValue(path, out var prefab) ? prefab : null;
    }

    public enum RuntimePlatform { WindowsPlayer, LinuxPlayer, Android, IPhonePlayer }

    public enum SystemLanguage { English, Korean, Japanese, Chinese, German, French, Spanish, Unknown }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        /// <summary>
        /// Fixed at LinuxPlayer whatever the machine, unlike Unity, which reports the platform it
        /// actually runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static void LoadLevel(string name) => Engine.pendingLevel = name;

        /// <summary>
        /// Saves PlayerPrefs to the text file and sets a flag that makes Engine.Run stop stepping;
        /// unlike Unity, no OnApplicationQuit is sent, the program keeps running, and Step still
        /// works if the host calls it.
        /// </summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.QuitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

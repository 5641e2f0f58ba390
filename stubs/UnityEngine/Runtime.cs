// A plain stand-in for the Unity engine, which can't be had here: time, input, stored
// preferences, scene loading and logging as the game's scripts call them, and the Engine class
// through which a host runs scenes and frames in Unity's place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The frame's time times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), next = new HashSet<KeyCode>();

        /// <summary>True only in the frame the key went down.</summary>
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    /// <summary>Kept in memory.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
        public static bool HasKey(string key) => ints.ContainsKey(key);
        public static void Save() { }
        public static void DeleteAll() => ints.Clear();
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.pendingLoad = Engine.scenes.FindIndex(s => s.name == name);
        public static void LoadLevel(int index) => Engine.pendingLoad = index;

        /// <summary>Prints the address; no browser is opened.</summary>
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);

        public static void Quit() => Engine.quit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    /// <summary>What Unity's player does for the scripts, driven by a host.</summary>
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wait;
        }

        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroys = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static int? pendingLoad;

        /// <summary>Set by Application.Quit: the program is to end.</summary>
        public static bool quit;

        /// <summary>The loaded scene's objects, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Registers the scenes by name in build order, each with what builds it, and loads the first.</summary>
        public static void Start(params (string name, Action build)[] buildOrder)
        {
            scenes.Clear();
            scenes.AddRange(buildOrder);
            quit = false;
            Load(0);
        }

        /// <summary>The key goes down in the next frame.</summary>
        public static void Press(KeyCode key) => Input.next.Add(key);

        /// <summary>
        /// One frame: Start once on each running behaviour before its first Update, then Update,
        /// coroutines, LateUpdate, destroys and a pending scene load.
        /// </summary>
        public static void Step(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            (Input.down, Input.next) = (Input.next, new HashSet<KeyCode>());
            var waiting = routines.ToList();
            StartNew();
            var behaviours = Behaviours();
            foreach (var b in behaviours.Where(b => b.started && b.Runs)) b.Call("Update");
            foreach (var routine in waiting.Where(r => (r.wait -= Time.deltaTime) <= 0))
                if (routine.owner.destroyed || !Advance(routine)) routines.Remove(routine);
            foreach (var b in behaviours.Where(b => b.started && b.Runs)) b.Call("LateUpdate");
            destroys.ForEach(o => o.Destroyed());
            destroys.Clear();
            if (pendingLoad is int level) Load(level);
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void StartNew()
        {
            foreach (var b in Behaviours().Where(b => !b.started && b.Runs))
            {
                b.started = true;
                b.Call("Start");
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            if (Advance(routine)) routines.Add(routine);
        }

        static bool Advance(Routine routine)
        {
            if (!routine.body.MoveNext()) return false;
            routine.wait = routine.body.Current is WaitForSeconds w ? w.seconds : 0;
            return true;
        }

        /// <summary>
        /// Every object of the old scene is destroyed and its coroutines stop. The new scene's
        /// behaviours start at once, so that no input reaches them before their Start.
        /// </summary>
        static void Load(int level)
        {
            pendingLoad = null;
            objects.ToList().ForEach(o => o.Destroyed());
            routines.Clear();
            Application.loadedLevel = level;
            scenes[level].build();
            StartNew();
        }
    }
}

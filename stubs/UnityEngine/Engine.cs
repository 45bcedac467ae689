// Stand-in for the Unity engine's object model, frame loop, scenes and services (UnityEngine,
// UnityEngine.SceneManagement). No renderer, physics or sound device. Engine is the stand-in's own
// entry for the host: it runs frames, presses keys and builds the scenes that the scripts load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
        static string pendingScene;
        static double clock;
        static int frame;
        internal static KeyCode pressed;

        /// <summary>Builds the named scene; set by the host.</summary>
        public static Action<string> buildScene;
        public static string activeScene { get; private set; }
        public static bool quit { get; internal set; }

        /// <summary>Empties the scene and the loop and loads the named scene, as a new start of the game does.</summary>
        public static void Start(string scene)
        {
            objects.Clear(); routines.Clear(); doomed.Clear();
            Time.timeScale = 1; quit = false;
            pendingScene = scene;
            EndFrame();
        }

        /// <summary>Takes a host-built object and its children out of play, as a prefab asset.</summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (var child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        /// <summary>One frame of the given length; pressed is the key that goes down in it.</summary>
        public static void Frame(float seconds, KeyCode pressedKey = KeyCode.None)
        {
            frame++;
            pressed = pressedKey;
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            var behaviours = objects.ToArray().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
            foreach (var b in behaviours.Where(b => !b.started && b.gameObject.activeInHierarchy))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in behaviours.Where(b => b.started && b.gameObject.activeInHierarchy)) Call(b, "Update");
            foreach (var r in routines.ToArray())
                if (r.frame < frame && clock >= r.until) Step(r);
            pressed = KeyCode.None;
            EndFrame();
        }

        internal static void Call(Component c, string method, params object[] args)
        {
            var m = c.GetType().GetMethod(method, Any);
            if (m == null) return;
            m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Routine { owner = owner, routine = routine };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        static void Step(Routine r)
        {
            if (!r.owner.gameObject.activeInHierarchy || !r.routine.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            r.until = clock + (r.routine.Current is WaitForSeconds w ? w.seconds : 0);
        }

        internal static void Destroy(GameObject go) => doomed.Add(go);

        internal static void Load(string scene) => pendingScene = scene;

        static void EndFrame()
        {
            foreach (var go in doomed.ToArray()) Remove(go);
            doomed.Clear();
            if (pendingScene == null) return;
            foreach (var go in objects.ToArray()) Remove(go);
            routines.Clear();
            activeScene = pendingScene;
            pendingScene = null;
            buildScene(activeScene);
        }

        static void Remove(GameObject go)
        {
            if (go.destroyed) return;
            go.destroyed = true;
            objects.Remove(go);
            go.transform.parent?.children.Remove(go.transform);
            routines.RemoveAll(r => r.owner.gameObject == go);
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray()) Call(b, "OnDestroy");
            foreach (var child in go.transform.children.ToArray()) Remove(child.gameObject);
        }

        internal static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.position = original.transform.position;
            copy.transform.localScale = original.transform.localScale;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                var clone = c.Copy();
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (var child in original.transform.children) Clone(child.gameObject, map).transform.SetParent(copy.transform);
            return copy;
        }

        /// <summary>Points each copied field at the copy of what it pointed at, where that was copied too.</summary>
        internal static void Remap(Dictionary<Object, Object> map)
        {
            foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)).ToArray())
                foreach (var f in c.GetType().GetFields(Any))
                    if (f.GetValue(c) is Object o && map.TryGetValue(o, out var copy)) f.SetValue(c, copy);
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public int frame;
            public double until;
        }
    }

    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Both the rotation argument and the Component form of Instantiate are ignored by this
        /// stub. The original is cast to GameObject, so any other Object type throws, unlike Unity,
        /// which applies the rotation and accepts components.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Engine.Clone((GameObject)original, map);
            Engine.Remap(map);
            copy.transform.position = position;
            return copy;
        }

        /// <summary>
        /// Only GameObjects can be destroyed here, because the cast throws for a component, whereas
        /// Unity can destroy a single component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.Destroy((GameObject)obj);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public bool active => activeSelf;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Changing activeSelf here calls no OnEnable or OnDisable, unlike Unity, which calls them.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        /// <summary>
        /// A method that no component has is skipped silently here. Unity's default SendMessage
        /// option requires a receiver and reports an error instead.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToArray()) Engine.Call(c, methodName, value);
        }

        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);

        /// <summary>
        /// An unknown tag gives an empty array in this stub, unlike Unity, which throws for a tag
        /// that is not defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();

        /// <summary>
        /// Position is stored per object and is not relative to the parent, so moving a parent does
        /// not move its children, unlike in Unity.
        /// </summary>
        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            // A null newParent throws here, whereas Unity's SetParent(null) detaches the
            // transform.
            newParent.children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.started = false;
            return copy;
        }
    }

    public sealed class Coroutine { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == Engine.pressed;
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Engine.Load(name);
        /// <summary>
        /// The URL is printed rather than opened.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
        /// <summary>
        /// Quit only raises Engine.quit, and the frames keep running.
        /// </summary>
        public static void Quit() => Engine.quit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Prefs live only in memory for the process and are never written to disk, unlike Unity.
        /// </summary>
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue) => prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue) => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) => random = new System.Random(seed);

        /// <summary>max is exclusive; equal bounds give min, and reversed bounds are swapped.</summary>
        public static int Range(int min, int max) => min == max ? min : random.Next(Math.Min(min, max), Math.Max(min, max));

        public static int RandomRange(int min, int max) => Range(min, max);
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f);
        public static float Pow(float f, float p) => (float)Math.Pow(f, p);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.Load(sceneName);
    }
}

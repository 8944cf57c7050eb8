// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only what the
// game's scripts, the example and the tests call, with Unity's behaviour where the scripts rest on it.
// Engine is the stand-in's own, not Unity's: it holds the scene, the clock and the coroutines, and runs a frame.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        readonly List<Component> components = new List<Component>();
        public string name;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Scene.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        internal IEnumerable<MonoBehaviour> Behaviours => components.OfType<MonoBehaviour>();

        public static GameObject Find(string name) => Engine.Scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        public void SetParent(Transform parent)
        {
            this.parent = parent;
            parent.children.Add(this);
        }

        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(string methodName)
        {
            Engine.StartCoroutine(this, methodName);
        }

        public void StopCoroutine(string methodName)
        {
            Engine.StopCoroutine(this, methodName);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Texture
    {
        public string name;
    }

    public class Texture2D : Texture
    {
        /// <summary>
        /// Width and height are ignored; Unity makes a texture of that size.
        /// </summary>
        public Texture2D(int width, int height)
        {
        }
    }

    public class Material
    {
        public Texture mainTexture;
    }

    public class MeshRenderer : Component
    {
        public Material material = new Material();
    }

    public class Animator : Behaviour
    {
        readonly HashSet<string> triggers = new HashSet<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }

        /// <summary>
        /// Reports whether the trigger was ever set; Unity's GetBool reads a bool parameter, and
        /// its triggers reset when a transition uses them.
        /// </summary>
        public bool GetBool(string name) => triggers.Contains(name);
    }

    /// <summary>
    /// Saved ints, kept as key=value lines in one file in the working directory
    /// </summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static readonly Dictionary<string, int> values = File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            // Writes the file at once; Unity keeps the values in memory until PlayerPrefs.Save is
            // called or the application quits.
            File.WriteAllLines(FileName, values.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static void DeleteAll()
        {
            values.Clear();
            File.Delete(FileName);
        }
    }

    /// <summary>
    /// The stand-in's own, not Unity's: the scene, its clock and its coroutines
    /// </summary>
    public static class Engine
    {
        class Coroutine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator steps;
            public double due;
        }

        internal static readonly List<GameObject> Scene = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static double time;
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// The stand-in's own, not Unity's: empties the scene and its coroutines, as loading a scene does
        /// </summary>
        public static void NewScene()
        {
            Scene.Clear();
            coroutines.Clear();
            time = 0;
        }

        /// <summary>
        /// The stand-in's own, not Unity's: moves the clock on, calls Update on every enabled behaviour
        /// of every active object, then resumes the coroutines that are due
        /// </summary>
        public static void Frame(float seconds)
        {
            time += seconds;
            foreach (var behaviour in Scene.Where(o => o.activeInHierarchy).SelectMany(o => o.Behaviours).ToList())
            {
                if (behaviour.enabled)
                    Call(behaviour, "Update");
            }
            foreach (var coroutine in coroutines.ToList())
            {
                if (coroutines.Contains(coroutine) && time >= coroutine.due)
                    Step(coroutine);
            }
        }

        internal static void Call(object target, string method)
        {
            target.GetType().GetMethod(method, AnyInstance)?.Invoke(target, null);
        }

        internal static void StartCoroutine(MonoBehaviour owner, string name)
        {
            var steps = (IEnumerator)owner.GetType().GetMethod(name, AnyInstance).Invoke(owner, null);
            var coroutine = new Coroutine { owner = owner, name = name, steps = steps };
            coroutines.Add(coroutine);
            Step(coroutine);
        }

        internal static void StopCoroutine(MonoBehaviour owner, string name)
        {
            coroutines.RemoveAll(c => c.owner == owner && c.name == name);
        }

        static void Step(Coroutine coroutine)
        {
            // A yield of anything but WaitForSeconds is due at once, so a coroutine started in
            // Update resumes in the same frame; Unity resumes it the next frame.
            if (coroutine.steps.MoveNext())
                coroutine.due = time + (coroutine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
            else
                coroutines.Remove(coroutine);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Button : Behaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public class SceneManager
    {
    }
}

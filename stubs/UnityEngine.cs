// Stand-in for the Unity engine, which these machines lack: only the members that src/ calls, and
// Engine.Run, with which the host's part (the example, the tests) runs frames as the engine would.
// Objects, components and coroutines are plain state; sound is state only, with no audio device;
// what the engine shows outside the scene is written to the console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be copied here, and a component argument throws
            // InvalidCastException; Unity instead clones the component's whole object and returns
            // the copied component.
            GameObject copy = Copy((GameObject)original);
            copy.name += "(Clone)";
            return copy;
        }

        static GameObject Copy(GameObject original)
        {
            GameObject copy = new GameObject(original.name);
            copy.SetActive(original.activeSelf);
            foreach (Component c in original.components.Where(c => !(c is Transform)))
                copy.Add((Component)c.MemberwiseClone());
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject).transform.SetParent(copy.transform, false);
            return copy;
        }

        /// <summary>
        /// This only detaches the object from its parent, and its behaviours stay in the loop;
        /// Unity destroys the object at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            ((GameObject)obj).transform.SetParent(null, false);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = (Transform)Add(new Transform());
        }

        public void SetActive(bool value) { activeSelf = value; }
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.Add(behaviour);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() where T : class
        {
            return GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(t => t != null);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parent;
        public int childCount => children.Count;

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) { Engine.Start(routine); }
        public static void print(object message) { Debug.Log(message); }
    }

    /// <summary>The engine's loop: Awake on adding, Start before the first Update, then frames.</summary>
    public static class Engine
    {
        class Routine { public IEnumerator steps; public double at; }

        static readonly List<MonoBehaviour> fresh = new List<MonoBehaviour>(), live = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static double time, realTime;

        internal static void Add(MonoBehaviour behaviour)
        {
            // As a scene leaves them: public array fields are empty, never null.
            foreach (FieldInfo field in behaviour.GetType().GetFields().Where(f => f.FieldType.IsArray && f.GetValue(behaviour) == null))
                field.SetValue(behaviour, Array.CreateInstance(field.FieldType.GetElementType(), 0));
            fresh.Add(behaviour);
            Call(behaviour, "Awake");
        }

        /// <summary>Unloads every running object, as loading a scene does.</summary>
        internal static void Clear()
        {
            fresh.Clear();
            live.Clear();
            routines.Clear();
        }

        internal static void Start(IEnumerator steps)
        {
            Routine routine = new Routine { steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            if (!routine.steps.MoveNext()) routines.Remove(routine);
            else routine.at = time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        /// <summary>Runs frames at 60 a second for that span of unscaled time.</summary>
        public static void Run(float seconds)
        {
            for (int frame = (int)Math.Round(seconds * 60); frame > 0; frame--)
            {
                Time.deltaTime = Time.timeScale / 60f;
                time += Time.deltaTime;
                realTime += 1 / 60.0;
                foreach (MonoBehaviour behaviour in fresh.ToArray())
                {
                    fresh.Remove(behaviour);
                    live.Add(behaviour);
                    Call(behaviour, "Start");
                }
                foreach (MonoBehaviour behaviour in live.ToArray()) Call(behaviour, "Update");
                foreach (Routine routine in routines.Where(r => r.at <= time).ToArray()) Step(routine);
            }
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(behaviour, null);
        }
    }

    public class AudioClip : Object
    {
        public float length { get; }
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        /// <summary>
        /// This stub never acts on playOnAwake, while Unity starts the assigned clip on Awake when
        /// it is set.
        /// </summary>
        public bool loop, playOnAwake = true;
        /// <summary>
        /// This stays true until Stop, even for a clip that does not loop; in Unity it turns false
        /// when the clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        /// <summary>
        /// The time argument is ignored and the sound counts as playing at once, whereas Unity
        /// starts it at that dspTime.
        /// </summary>
        public void PlayScheduled(double time) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Sprite : Object { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class AudioSettings
    {
        public static double dspTime => Engine.realTime;
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new Color(1, 0, 0, 1);
        public static Color green => new Color(0, 1, 0, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
        public static Color blue => new Color(0, 0, 1, 1);
        public static Color white => new Color(1, 1, 1, 1);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f, MidpointRounding.ToEven);
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static void Quit() { Console.WriteLine("Application.Quit"); }
        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL " + url); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Image : Component { public Color color = Color.white; public Sprite sprite; }
    public class Button : Component { public bool interactable = true; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            // Only the running behaviours and coroutines are dropped, and no scene loads; Unity
            // replaces the scene and destroys its objects.
            Engine.Clear();
            Console.WriteLine("SceneManager.LoadScene " + sceneName);
        }
    }
}

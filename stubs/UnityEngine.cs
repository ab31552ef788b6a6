// Stand-in for the Unity engine, not Unity's code: only the members that src/ and the example
// host call, and a player loop that sends the scripts Unity's messages in Unity's order. The host
// drives it with Host.Run and Host.HoldKey; what the engine would show or play is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.roots.Add(this);
        }

        public bool activeInHierarchy =>
            activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy)
                behaviour.Enable();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (wasActive != activeInHierarchy)
                Propagate(value);
        }

        // Sends the change to this object and to every child that follows it in the hierarchy.
        void Propagate(bool active)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                if (active)
                    behaviour.Enable();
                else
                    behaviour.Disable();
            }
            foreach (var child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                    child.gameObject.Propagate(active);
            }
        }

        public static GameObject Find(string name) =>
            Host.Objects().FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform newParent)
        {
            if (parent == null)
                Host.roots.Remove(gameObject);
            else
                parent.children.Remove(this);
            parent = newParent;
            if (parent == null)
                Host.roots.Add(gameObject);
            else
                parent.children.Add(this);
        }

        // Finds a child by a path such as "a/b", inactive children too.
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (var part in path.Split('/'))
            {
                found = found.children.FirstOrDefault(child => child.gameObject.name == part);
                if (found == null)
                    break;
            }
            return found;
        }

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class MonoBehaviour : Component
    {
        bool awoken;
        internal bool started;

        /// <summary>
        /// Unity's StartCoroutine returns a Coroutine, while this stub returns nothing.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            Host.coroutines.Add(coroutine);
            coroutine.Step();
        }

        internal void Enable()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            Send("OnEnable");
        }

        internal void Disable()
        {
            Send("OnDisable");
            Host.coroutines.RemoveAll(coroutine => coroutine.owner == this);
        }

        // Messages are found by name, private ones included, as Unity finds them.
        internal void Send(string message) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
    }

    class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator body;
        internal int resumeFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator body)
        {
            this.owner = owner;
            this.body = body;
        }

        // Runs to the next yield: WaitForSeconds resumes once its game time has passed, anything
        // else on the next frame.
        internal void Step()
        {
            if (!body.MoveNext())
                Host.coroutines.Remove(this);
            else if (body.Current is WaitForSeconds wait)
                resumeFrame = Host.frame + (int)Math.Ceiling(wait.seconds / Host.FrameTime - 1e-6);
            else
                resumeFrame = Host.frame + 1;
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

    /// <summary>
    /// The host's side of the engine: runs the player loop at a fixed step of game time.
    /// </summary>
    public static class Host
    {
        public const double FrameTime = 0.02;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frame;
        internal static KeyCode? heldKey;
        internal static int pressFrame;

        public static void Run(double seconds)
        {
            for (int frames = (int)Math.Round(seconds / FrameTime); frames > 0; frames--)
                Frame();
        }

        public static void HoldKey(KeyCode key, double seconds = FrameTime)
        {
            heldKey = key;
            pressFrame = frame;
            Run(seconds);
            heldKey = null;
        }

        static void Frame()
        {
            foreach (var behaviour in Live().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            SendAll("FixedUpdate");
            SendAll("Update");
            foreach (var coroutine in coroutines.ToArray())
            {
                if (coroutine.resumeFrame <= frame && coroutines.Contains(coroutine))
                    coroutine.Step();
            }
            SendAll("OnGUI");
            frame++;
        }

        static void SendAll(string message)
        {
            foreach (var behaviour in Live())
            {
                if (behaviour.started && behaviour.gameObject.activeInHierarchy)
                    behaviour.Send(message);
            }
        }

        static MonoBehaviour[] Live() =>
            Objects().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();

        internal static IEnumerable<GameObject> Objects() => roots.ToArray().SelectMany(Tree);

        static IEnumerable<GameObject> Tree(GameObject root) =>
            new[] { root }.Concat(root.transform.children.SelectMany(child => Tree(child.gameObject)));
    }

    public static class Debug
    {
        /// <summary>
        /// Unity logs only the message, while this stub prefixes the game time of the current
        /// frame, so frame 76 prints as [1.52s].
        /// </summary>
        public static void Log(object message) =>
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0:0.00}s] {1}", Host.frame * Host.FrameTime, message));
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Host.heldKey == key && Host.pressFrame == Host.frame;
    }

    public enum KeyCode { Escape }

    public enum TextAnchor { LowerCenter }

    public static class Application
    {
        /// <summary>
        /// Unity opens the URL, while this stub only logs it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("open URL " + url);
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// Unity plays the source's clip, while this stub plays nothing and only logs the object's
        /// name.
        /// </summary>
        public void Play() => Debug.Log("sound plays from " + gameObject.name);
    }

    public class Texture2D
    {
        public string name;
        public readonly int width, height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite
    {
        public string name;
    }

    public class CanvasRenderer : Component { }

    public class RectTransform : Component { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Scenes are not written here, so a load only names the scene.
        public static void LoadScene(string sceneName) => Debug.Log("load scene " + sceneName);
    }
}

namespace UnityEngine.Advertisements
{
    // The scripts only import this namespace; a namespace needs a type to exist in the assembly.
    static class Advertisement { }
}

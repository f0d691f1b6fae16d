// Stand-in for the Unity engine: only the members the game's scripts call, run frame by frame by
// a host program through Host. It draws nothing, has no physics (Physics.Raycast hits nothing) and
// no input device (Input has only the touches a host puts there).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object o)
        {
            if (!o) return;
            // In this stub the object is flagged destroyed at once and tests false right away;
            // Unity delays the actual destruction until after the current Update loop.
            o.destroyed = true;
            if (!(o is GameObject go)) return;
            foreach (var c in go.components) c.destroyed = true;
            foreach (var t in go.transform.children.ToArray()) Destroy(t.gameObject);
            go.transform.parent = null;
            Host.objects.Remove(go);
        }

        public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            Host.objects.Add(this);
            transform = new Transform { gameObject = this, name = name };
            components.Add(transform);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (activeInHierarchy && !Host.loading) Host.Wake(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            // Only Awake is sent here, and deactivating sends nothing; Unity also sends OnEnable
            // on activation and OnDisable on deactivation.
            if (value && activeInHierarchy && !Host.loading) Host.WakeTree(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Host.jobs.Add(new Host.Job { owner = this, left = time, method = methodName });

        /// <summary>
        /// This stub starts the routine even on an inactive object and returns nothing, leaving
        /// Frame to drop it; Unity logs an error and does not start it, and returns a Coroutine
        /// when it does.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var job = new Host.Job { owner = this, routine = routine };
            Host.jobs.Add(job);
            Host.Advance(job);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 eulerAngles => rotation.eulerAngles;

        public Transform parent
        {
            get => _parent;
            set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
        }

        /// <summary>
        /// Only a direct child whose name matches the whole string is found; Unity's Transform.Find
        /// also takes a slash-separated path.
        /// </summary>
        public Transform Find(string childName) => children.FirstOrDefault(c => c.name == childName);
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    /// <summary>What a host does in Unity's place: builds scenes, runs frames, and resets for a new run.</summary>
    public static class Host
    {
        internal class Job { public MonoBehaviour owner; public float left; public string method; public IEnumerator routine; }

        public static float step = 0.02f;
        public static Action<string> BuildScene;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Job> jobs = new List<Job>();
        internal static string scene = "", pendingScene;
        internal static bool loading;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / step); n > 0; n--) Frame();
        }

        public static void Frame()
        {
            if (pendingScene != null) Load();
            // Every frame lasts exactly step seconds times timeScale here, where Unity takes
            // deltaTime from real frame time.
            Time.deltaTime = step * Time.timeScale;
            // A Start that opens more objects starts them too, before anyone's first Update.
            List<MonoBehaviour> live;
            while ((live = Live()).Any(b => !b.started))
                foreach (var b in live.Where(b => !b.started)) { b.started = true; Send(b, "Start"); }
            // FixedUpdate runs exactly once per frame here; Unity runs it zero or more times per
            // frame on its own fixed timestep.
            Send(live, "FixedUpdate");
            Send(live, "Update");
            foreach (var job in jobs.ToArray())
            {
                if (!job.owner || (job.routine != null && !job.owner.gameObject.activeInHierarchy)) jobs.Remove(job);
                else if ((job.left -= Time.deltaTime) > 0) continue;
                else if (job.routine != null) Advance(job);
                else { jobs.Remove(job); Send(job.owner, job.method); }
            }
            Send(live, "LateUpdate");
        }

        static List<MonoBehaviour> Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();

        public static void Reset()
        {
            foreach (var o in objects.ToArray()) Object.Destroy(o);
            jobs.Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            Input.touches = new Touch[0];
            scene = "";
            pendingScene = null;
        }

        static void Load()
        {
            scene = pendingScene;
            pendingScene = null;
            foreach (var o in objects.Where(o => o.transform.parent is null && !o.kept).ToArray()) Object.Destroy(o);
            loading = true;
            BuildScene(scene);
            loading = false;
            foreach (var o in objects.Where(o => o.transform.parent is null).ToArray()) if (o.activeSelf) WakeTree(o);
        }

        internal static void WakeTree(GameObject o)
        {
            foreach (var c in o.components.ToArray()) Wake(c);
            foreach (var t in o.transform.children.ToArray()) if (t.gameObject.activeSelf) WakeTree(t.gameObject);
        }

        internal static void Wake(Component c)
        {
            if (c is MonoBehaviour b && b && !b.awoken) { b.awoken = true; Send(b, "Awake"); }
        }

        internal static void Advance(Job job)
        {
            if (job.routine.MoveNext()) job.left = (job.routine.Current as WaitForSeconds)?.seconds ?? 0;
            else jobs.Remove(job);
        }

        static void Send(List<MonoBehaviour> live, string method)
        {
            foreach (var b in live) if (b && b.gameObject.activeInHierarchy) Send(b, method);
        }

        static void Send(MonoBehaviour b, string method)
        {
            var key = (b.GetType(), method);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try { m?.Invoke(b, null); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Prefs live in memory only and Host.Reset clears them, so nothing outlasts the process;
        /// Unity's PlayerPrefs persist between runs.
        /// </summary>
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static int GetInt(string key) => prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key) => prefs.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        public static string loadedLevelName => Host.scene;
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        /// <summary>
        /// Only logs the address; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
    }

    public static class Input
    {
        public static bool multiTouchEnabled;
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static float GetAxis(string axisName) => 0;
    }

    public struct Touch { public TouchPhase phase; public Vector2 position, deltaPosition; }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Ray { }
    public struct RaycastHit { public Transform transform; }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { hitInfo = default; return false; }
    }

    public class Camera : Behaviour
    {
        public Ray ScreenPointToRay(Vector2 position) => new Ray();
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    public class Canvas : Behaviour { public RenderMode renderMode = RenderMode.ScreenSpaceCamera; }
    public class MeshRenderer : Behaviour { }
    public class BoxCollider : Behaviour { }
    public class Rigidbody : Component { }
    public class Sprite : Object { }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class HideInInspectorAttribute : Attribute { }
    public class AddComponentMenuAttribute : Attribute { public AddComponentMenuAttribute(string menuName) { } }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        /// <summary>Done at the start of the next frame, as Unity does.</summary>
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Host.scene };
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// Setting destination moves nothing in this stub; Unity's agent plans a path and drives toward
    /// it.
    /// </summary>
    public class NavMeshAgent : Behaviour { public Vector3 destination; }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Image : Behaviour { public float fillAmount = 1; }
    public class Button : Behaviour { public bool interactable = true; }
}

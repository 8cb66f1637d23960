// Stand-in for the Unity engine (UnityEngine), not the engine itself: only the members the game's
// scripts call, plus the host's part in Host (building objects, running frames, input, messages).
// Nothing is drawn or played; what would be seen or heard is written to the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's part: the objects alive in the scene, the frame loop, input and the log.
    /// </summary>
    public static class Host
    {
        public static readonly List<string> log = new List<string>();
        public static bool quit;
        public static int frameCount;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static List<Action> posted = new List<Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        public static void Frame()
        {
            frameCount++;
            Time.Step();
            keysDown = keysNext;
            keysNext = new HashSet<KeyCode>();

            var due = posted;
            posted = new List<Action>();
            foreach (var action in due) action();

            foreach (var mb in Behaviours(true))
            {
                if (mb.started) continue;
                mb.started = true;
                var routine = mb.Call("Start") as IEnumerator;
                if (routine != null) mb.StartCoroutine(routine);
            }
            foreach (var mb in Behaviours(true))
                if (mb.started && !mb.destroyed && mb.gameObject.activeInHierarchy) mb.Call("Update");
            foreach (var mb in Behaviours(false)) mb.RunInvokes();
            foreach (var mb in Behaviours(false)) mb.RunCoroutines();

            Application.FinishLoad();
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        /// <summary>Runs that much game time at once, a frame a step.</summary>
        public static void Seconds(float seconds)
        {
            Frames((int)Math.Ceiling(seconds * 60 - 0.001));
        }

        /// <summary>The key reads as pressed in the next frame.</summary>
        public static void Press(KeyCode key)
        {
            keysNext.Add(key);
        }

        public static void Click(GameObject target)
        {
            target.SendMessage("OnMouseDown");
        }

        public static void Drag(GameObject target, Vector3 screenPoint)
        {
            Input.mousePosition = screenPoint;
            target.SendMessage("OnMouseDrag");
        }

        /// <summary>A plug-in's message back to a script (UnitySendMessage): delivered next frame.</summary>
        internal static void SendMessageNextFrame(string objectName, string method, string arg)
        {
            Post(() =>
            {
                GameObject target = GameObject.Find(objectName);
                if (target != null) target.SendMessage(method, arg);
            });
        }

        internal static void Post(Action action)
        {
            posted.Add(action);
        }

        internal static void Log(string line)
        {
            log.Add(line);
            Console.WriteLine(line);
        }

        static List<MonoBehaviour> Behaviours(bool activeOnly)
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in objects.ToArray())
            {
                if (activeOnly && !go.activeInHierarchy) continue;
                foreach (var c in go.components.ToArray())
                {
                    var mb = c as MonoBehaviour;
                    if (mb != null && mb.awoken) list.Add(mb);
                }
            }
            return list;
        }

        /// <summary>A script's method by name, private ones and those of base classes too.</summary>
        internal static MethodInfo Method(Type type, string name, int parameters)
        {
            string key = type.FullName + "." + name + "/" + parameters;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameters) { found = m; break; }
            methods[key] = found;
            return found;
        }
    }

    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// Destruction happens at once in this stub: OnDestroy runs and the object reads as null
        /// right away. Unity's Destroy waits until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            var go = obj as GameObject;
            if (go != null)
            {
                go.DestroyAll();
            }
            else
            {
                var component = (Component)obj;
                component.OnDestroyed();
                component.gameObject.components.Remove(component);
            }
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            var component = obj as Component;
            GameObject go = component != null ? component.gameObject : (GameObject)obj;
            go.kept = true;
        }

        static bool Alive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (!Alive(a) || !Alive(b)) return !Alive(a) && !Alive(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return Alive(o);
        }

        public override bool Equals(object other)
        {
            return other is Object && this == (Object)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            // Activation only calls Awake on scripts not yet awoken in this stub. OnEnable and
            // OnDisable are never called, unlike Unity, which calls them whenever an object
            // becomes active or inactive.
            if (activeInHierarchy) AwakeAll();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            var mb = component as MonoBehaviour;
            if (mb != null && activeInHierarchy) mb.Awaken();
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (var c in components)
                if (c is T) return (T)c;
            return null;
        }

        public static GameObject Find(string name)
        {
            foreach (var go in Host.objects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public void SendMessage(string methodName)
        {
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour) ((MonoBehaviour)c).Call(methodName);
        }

        /// <summary>
        /// A message that no script has is silently dropped in this stub. Unity's SendMessage, by
        /// default, reports an error when nothing receives the message.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var c in components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb == null) continue;
                MethodInfo method = Host.Method(mb.GetType(), methodName, 1);
                if (method != null) method.Invoke(mb, new[] { value });
                else mb.Call(methodName);
            }
        }

        IEnumerable<GameObject> Children()
        {
            foreach (var go in Host.objects.ToArray())
                if (ReferenceEquals(go.transform.parent, transform)) yield return go;
        }

        void AwakeAll()
        {
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour && !((MonoBehaviour)c).awoken) ((MonoBehaviour)c).Awaken();
            foreach (var child in Children())
                if (child.activeInHierarchy) child.AwakeAll();
        }

        internal void DestroyAll()
        {
            foreach (var child in Children()) child.DestroyAll();
            foreach (var c in components.ToArray()) c.OnDestroyed();
            destroyed = true;
            Host.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual void OnDestroyed()
        {
            destroyed = true;
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;

        /// <summary>
        /// World position is the plain sum of the parents' local positions in this stub, unlike
        /// Unity, where parent rotation and scale also transform the child's offset. For example, a
        /// parent at (1, 2, 0) and a child at local (0, 1, 0) give (1, 3, 0).
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;
        readonly List<Invocation> invokes = new List<Invocation>();
        readonly List<Coroutine> coroutines = new List<Coroutine>();

        class Invocation
        {
            public string method;
            public float left;
            public float rate;
            public int frame;
        }

        internal void Awaken()
        {
            awoken = true;
            Call("Awake");
        }

        /// <summary>Calls a message by name if the script has it, and returns what it returned.</summary>
        internal object Call(string methodName)
        {
            MethodInfo method = Host.Method(GetType(), methodName, 0);
            return method == null ? null : method.Invoke(this, null);
        }

        internal override void OnDestroyed()
        {
            if (awoken) Call("OnDestroy");
            invokes.Clear();
            coroutines.Clear();
            base.OnDestroyed();
        }

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, -1);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Invocation { method = methodName, left = time, rate = repeatRate, frame = Host.frameCount });
        }

        public void CancelInvoke(string methodName)
        {
            invokes.RemoveAll(i => i.method == methodName);
        }

        internal void RunInvokes()
        {
            foreach (var invocation in invokes.ToArray())
            {
                if (invocation.frame == Host.frameCount || !invokes.Contains(invocation)) continue;
                invocation.left -= Time.deltaTime;
                if (invocation.left > 0.0001f) continue;
                if (invocation.rate < 0) invokes.Remove(invocation);
                else invocation.left += invocation.rate;
                if (Host.Method(GetType(), invocation.method, 0) == null)
                    Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + invocation.method + " couldn't be called.");
                else
                    Call(invocation.method);
                if (destroyed) return;
            }
        }

        public Coroutine StartCoroutine(string methodName)
        {
            var routine = (IEnumerator)Call(methodName);
            return Start(routine, methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Start(routine, null);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.name != methodName) continue;
                c.done = true;
                coroutines.Remove(c);
            }
        }

        Coroutine Start(IEnumerator routine, string methodName)
        {
            var coroutine = new Coroutine { routine = routine, name = methodName };
            coroutines.Add(coroutine);
            coroutine.Step();
            if (coroutine.done) coroutines.Remove(coroutine);
            return coroutine;
        }

        internal void RunCoroutines()
        {
            foreach (var c in coroutines.ToArray())
            {
                if (destroyed) return;
                if (c.done || c.frame == Host.frameCount || !c.Ready()) continue;
                c.Step();
                if (c.done) coroutines.Remove(c);
            }
        }
    }

    public class YieldInstruction
    {
    }

    public class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal string name;
        internal bool done;
        internal int frame;
        float waitLeft;

        internal void Step()
        {
            frame = Host.frameCount;
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            var wait = routine.Current as WaitForSeconds;
            waitLeft = wait == null ? 0 : wait.seconds;
        }

        internal bool Ready()
        {
            var operation = routine.Current as AsyncOperation;
            if (operation != null) return operation.isDone;
            var other = routine.Current as Coroutine;
            if (other != null) return other.done;
            if (routine.Current is WaitForSeconds)
            {
                waitLeft -= Time.deltaTime;
                return waitLeft <= 0.0001f;
            }
            return true;
        }
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public static class Time
    {
        const float step = 1f / 60f;
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }

        internal static void Step()
        {
            // Each frame advances time by a fixed 1/60 second times timeScale in this stub, unlike
            // Unity, where deltaTime follows the real time the frame took; at timeScale 0.5,
            // deltaTime is 1/120.
            deltaTime = step * timeScale;
            time += deltaTime;
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public enum ThreadPriority
    {
        Low,
        BelowNormal,
        Normal,
        High
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static ThreadPriority backgroundLoadingPriority = ThreadPriority.Normal;
        public static string loadedLevelName = "";
        static string levelToLoad;
        static AsyncOperation loading;
        static NetworkReachability reachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>Set by the host; a change reaches the ad plug-in as the device would tell it.</summary>
        public static NetworkReachability internetReachability
        {
            get { return reachability; }
            set
            {
                bool changed = value != reachability;
                reachability = value;
                if (changed) MoPubUniversal.ConnectivityChanged();
            }
        }

        /// <summary>
        /// Loading builds nothing in this stub: at the end of the frame, FinishLoad only destroys
        /// objects that are not kept and renames the level. Unity instead creates the new scene's
        /// objects.
        /// </summary>
        public static void LoadLevel(string name)
        {
            levelToLoad = name;
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            // The operation completes at the end of the same frame in this stub. Unity's
            // asynchronous load usually takes several frames.
            levelToLoad = name;
            loading = new AsyncOperation();
            return loading;
        }

        public static void Quit()
        {
            Host.quit = true;
        }

        /// <summary>At the end of a frame: the level loads, every object not kept is destroyed.</summary>
        internal static void FinishLoad()
        {
            // Unlike Unity, this stub writes each level load to the log and sends no level-loaded
            // message to scripts.
            if (levelToLoad == null) return;
            foreach (var go in Host.objects.ToArray())
                if (!go.kept && go.transform.parent == null) go.DestroyAll();
            loadedLevelName = levelToLoad;
            levelToLoad = null;
            if (loading != null) loading.isDone = true;
            loading = null;
            Debug.Log("Level loaded: " + loadedLevelName);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            object value;
            return prefs.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object value;
            return prefs.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }

        /// <summary>
        /// Preferences live only in memory in this stub, so Save does nothing and every value is
        /// gone when the process ends. Unity writes them to the device's storage.
        /// </summary>
        public static void Save()
        {
        }

        public static void DeleteAll()
        {
            prefs.Clear();
        }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key)
        {
            return Host.keysDown.Contains(key);
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    /// <summary>
    /// These are fixed starting values the host may change. In Unity they come from the device's
    /// actual screen, and width and height are read-only.
    /// </summary>
    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
        public static float dpi = 440f;
        public static int sleepTimeout;
    }

    public static class SystemInfo
    {
        public static bool supportsShadows = true;
        public static string deviceModel = "Android phone";
    }

    public static class Shader
    {
        public static void WarmupAllShaders()
        {
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // No sound is played in this stub, and isPlaying stays true from then on. In Unity,
            // isPlaying turns false when the clip ends or is stopped.
            isPlaying = true;
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            Debug.Log("Plays " + (clip == null ? "no clip" : clip.name) + " at volume " + volume);
        }
    }

    public class Camera : Component
    {
        public float orthographicSize = 5f;

        /// <summary>For an orthographic camera: the screen's height spans twice orthographicSize.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            // The camera's rotation is ignored in this stub; Unity's projection accounts for it.
            // Example with the default 1920x1080 screen and orthographicSize 5: the screen's right
            // edge maps to centre.x + 5 × 1.777…, about 8.89.
            float aspect = (float)Screen.width / Screen.height;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (point.x / Screen.width * 2f - 1f) * orthographicSize * aspect,
                               centre.y + (point.y / Screen.height * 2f - 1f) * orthographicSize,
                               centre.z + point.z);
        }
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public static readonly Vector3 zero = new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        /// <summary>Equal when closer than 1e-5, as in the engine.</summary>
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f;
        }

        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object other) { return other is Vector3 && this == (Vector3)other; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color white { get { return new Color(1, 1, 1); } }

        public static Color Lerp(Color from, Color to, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t,
                             from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        }
    }

    public static class Mathf
    {
        public static bool Approximately(float a, float b)
        {
            return Math.Abs(b - a) < Math.Max(1E-06f * Math.Max(Math.Abs(a), Math.Abs(b)), float.Epsilon * 8f);
        }

        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
        public static float Clamp01(float value) { return value < 0f ? 0f : value > 1f ? 1f : value; }

        /// <summary>Goes from 0 up to length and back down, over and over.</summary>
        public static float PingPong(float t, float length)
        {
            float repeated = t - (float)Math.Floor(t / (length * 2f)) * length * 2f;
            return length - Math.Abs(repeated - length);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static bool isDebugBuild
        {
            // This is always true in this stub. In Unity it is true only in development builds and
            // in the editor.
            get { return true; }
        }

        public static void Log(object message) { Host.Log(message == null ? "Null" : message.ToString()); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogError(object message) { Host.Log("Error: " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogWarning(object message) { Host.Log("Warning: " + message); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }

        // Nothing is drawn: there is no renderer.
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    /// <summary>
    /// Reaches a Java class as JNI would: here the stand-in class of that full name in stubs/.
    /// </summary>
    public class AndroidJavaClass
    {
        readonly Type type;

        public AndroidJavaClass(string className)
        {
            type = typeof(AndroidJavaClass).Assembly.GetType(className, true);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            CallStatic<object>(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            MethodInfo method = type.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public);
            return (T)method.Invoke(null, args);
        }
    }
}

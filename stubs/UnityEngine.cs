// Stand-in for the Unity engine (UnityEngine): objects, components, their life cycle, time, scenes,
// PlayerPrefs and the application. No renderer and no physics; the frame loop is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();
        static bool IsNull(Object o) => o is null || o.destroyed;

        public static void Destroy(Object o) => Engine.Destroy(o);

        public static void DontDestroyOnLoad(Object o)
        {
            var go = o is Component c ? c.gameObject : o as GameObject;
            if (go != null) go.transform.root.gameObject.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in Engine.objects.ToList())
                if (go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (c is T t) return t;
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.components.Add(transform);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy && !Engine.building) Engine.Activate(this);
        }

        public bool CompareTag(string t) => tag == t;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Engine.components.Add(c);
            if (activeInHierarchy && !Engine.building) c.Activated();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            if (!activeInHierarchy) return found.ToArray();
            found.AddRange(components.OfType<T>());
            foreach (var child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            return found.ToArray();
        }

        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (var mb in components.OfType<MonoBehaviour>().ToList())
                received |= Engine.Call(mb, methodName, value, value != null);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
        }

        /// <summary>
        /// Only a plain name is matched here; Unity also treats a name containing '/' as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);

        /// <summary>
        /// A tag that was never defined just yields null here, whereas Unity throws an exception
        /// for an undefined tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
    }

    public class Component : Object
    {
        internal bool awoken;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal virtual void Activated() => awoken = true;
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override void Activated()
        {
            if (awoken) return;
            awoken = true;
            Engine.Call(this, "Awake");
        }

        public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, left = time });

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var r = new Coroutine { owner = this, routine = routine };
            Engine.Step(r);
            return r;
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent => parentTransform;
        internal Transform root => parentTransform == null ? this : parentTransform.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            position = pos;
            rotation = rot;
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 InverseTransformPoint(Vector3 point) => Quaternion.Inverse(rotation) * (point - position);
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("ERROR " + message);
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this in-memory dictionary for the life of the process, unlike Unity,
        /// which writes PlayerPrefs to disk or the registry so they survive a restart.
        /// </summary>
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();

        /// <summary>Host member, outside Unity's API: every saved key and value.</summary>
        public static IEnumerable<KeyValuePair<string, object>> All => values;
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static int loadedLevel => Engine.loadedLevel;
        /// <summary>Read-only in Unity; the setter is the host's, for a device without internet.</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static void LoadLevel(string name) => Engine.RequestLoad(Engine.SceneIndex(name));
        public static void LoadLevel(int index) => Engine.RequestLoad(index);
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        public static void Quit() => Engine.quitRequested = true;

        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation { scene = Engine.SceneIndex(name) };
            if (op.scene >= 0) Engine.asyncLoads.Add(op);
            return op;
        }
    }

    public class AsyncOperation
    {
        internal int scene;
        internal bool armed;
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }
        /// <summary>
        /// Progress here is fixed at 0.9 until the load is done, whereas Unity's progress climbs
        /// from 0 towards 0.9 while the scene loads.
        /// </summary>
        public float progress => isDone ? 1f : 0.9f;
    }

    public static class SystemInfo
    {
        /// <summary>
        /// The figure comes from the garbage collector's total available memory, in megabytes, not
        /// from the device's installed RAM as Unity reports it, so a memory limit on the process
        /// changes it.
        /// </summary>
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Application.LoadLevel(sceneName);
    }
}

// Host side of the Unity engine stand-in, outside Unity's API: the scenes in build order, the frame
// loop (Start, Update, Invoke, coroutines), Destroy and scene loads at the end of a frame, and a
// reset for a fresh run. The host program (example/) and the tests call it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float left;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> asyncLoads = new List<AsyncOperation>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static bool building;
        internal static int loadedLevel = -1;
        static int pendingLoad = -1;
        static int frame;
        internal static bool quitRequested;

        /// <summary>True once the game called Application.Quit.</summary>
        public static bool QuitRequested => quitRequested;

        public static string LoadedSceneName => loadedLevel >= 0 ? scenes[loadedLevel].name : "";

        /// <summary>The live objects that have no parent, in the order they were made.</summary>
        public static IEnumerable<GameObject> RootObjects => objects.Where(go => go.transform.parent == null).ToList();

        /// <summary>Adds a scene in build order; build makes its objects.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        internal static int SceneIndex(string name)
        {
            int i = scenes.FindIndex(s => string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0) Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            return i;
        }

        internal static void RequestLoad(int index)
        {
            if (index >= 0 && index < scenes.Count) pendingLoad = index;
        }

        /// <summary>Runs frames, 60 a second, for the given time.</summary>
        public static void RunFor(float seconds)
        {
            for (int n = (int)Math.Round(seconds / FrameTime); n > 0 && !quitRequested; n--) Frame();
        }

        static void Frame()
        {
            frame++;
            // Every frame lasts exactly FrameTime scaled by timeScale here, whereas Unity measures
            // the real time since the last frame.
            Time.deltaTime = FrameTime * Time.timeScale;
            foreach (var mb in components.OfType<MonoBehaviour>().ToList())
                if (Running(mb) && mb.awoken && !mb.started)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            foreach (var mb in components.OfType<MonoBehaviour>().ToList())
                if (Running(mb) && mb.started) Call(mb, "Update");
            foreach (var inv in invokes.ToList())
            {
                if (inv.owner.destroyed) invokes.Remove(inv);
                else if ((inv.left -= Time.deltaTime) <= 0)
                {
                    invokes.Remove(inv);
                    Call(inv.owner, inv.method);
                }
            }
            // Only an unfinished AsyncOperation holds a routine back here; any other yielded value
            // resumes it on the next frame, whereas Unity makes WaitForSeconds wait out its time.
            foreach (var r in routines.ToList())
            {
                if (r.owner.destroyed) routines.Remove(r);
                else if (r.frame < frame && !(r.routine.Current is AsyncOperation op && !op.isDone)) Step(r);
            }
            EndFrame();
        }

        static bool Running(MonoBehaviour mb) => !mb.destroyed && mb.gameObject.activeInHierarchy;

        /// <summary>Finishes the current frame: pending Destroy calls and scene loads take effect.</summary>
        public static void EndFrame()
        {
            AdColony.Ads.Deliver();
            foreach (var op in asyncLoads.ToList())
                if (op.allowSceneActivation)
                {
                    if (op.armed)
                    {
                        asyncLoads.Remove(op);
                        pendingLoad = op.scene;
                        op.isDone = true;
                    }
                    op.armed = true;
                }
            FlushDestroys();
            while (pendingLoad >= 0)
            {
                int index = pendingLoad;
                pendingLoad = -1;
                Load(index);
                FlushDestroys();
            }
        }

        static void Load(int index)
        {
            foreach (var go in RootObjects)
                if (!go.kept) DestroyNow(go);
            loadedLevel = index;
            int first = components.Count;
            building = true;
            try { scenes[index].build(); }
            finally { building = false; }
            foreach (var c in components.Skip(first).ToList())
                if (!c.destroyed && !c.awoken && c.gameObject.activeInHierarchy) c.Activated();
        }

        internal static void Activate(GameObject go)
        {
            foreach (var c in go.components.ToList()) c.Activated();
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) Activate(child.gameObject);
        }

        internal static void Destroy(Object o)
        {
            if (!(o is null) && !toDestroy.Contains(o)) toDestroy.Add(o);
        }

        static void FlushDestroys()
        {
            var list = toDestroy.ToList();
            toDestroy.Clear();
            foreach (var o in list) DestroyNow(o);
        }

        /// <summary>
        /// Destroyed objects and components get no OnDisable or OnDestroy call here, whereas Unity
        /// sends both.
        /// </summary>
        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            o.destroyed = true;
            if (o is GameObject go)
            {
                foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (var c in go.components) c.destroyed = true;
                go.transform.parent?.children.Remove(go.transform);
                objects.Remove(go);
                components.RemoveAll(go.components.Contains);
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                components.Remove(c);
            }
        }

        internal static void Step(Coroutine r)
        {
            r.frame = frame;
            routines.Remove(r);
            if (Run(r.owner, () => r.routine.MoveNext())) routines.Add(r);
        }

        /// <summary>Calls the named method, of any access, with no argument or with value.</summary>
        internal static bool Call(MonoBehaviour mb, string method, object value = null, bool withValue = false)
        {
            var candidates = new List<MethodInfo>();
            for (var t = mb.GetType(); t != null; t = t.BaseType)
                candidates.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == method && m.GetParameters().Length <= 1));
            var target = candidates.OrderBy(m => m.GetParameters().Length == (withValue ? 1 : 0) ? 0 : 1).FirstOrDefault();
            if (target == null) return false;
            var ps = target.GetParameters();
            object[] args = ps.Length == 0 ? new object[0] : new[] { Convert(value, ps[0].ParameterType) };
            Run(mb, () => target.Invoke(mb, args));
            return true;
        }

        static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value ?? (type.IsValueType ? Activator.CreateInstance(type) : null);
            return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        static bool Run(MonoBehaviour mb, Func<object> call)
        {
            try { return call() is bool b ? b : true; }
            catch (Exception e)
            {
                var inner = e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e;
                Debug.LogError(inner.GetType().Name + " in " + mb.GetType().Name + ": " + inner.Message);
                return false;
            }
        }

        /// <summary>Ends every object and clears the stand-in's statics, PlayerPrefs and scenes, for a fresh run.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToList()) DestroyNow(go);
            toDestroy.Clear();
            invokes.Clear();
            routines.Clear();
            asyncLoads.Clear();
            scenes.Clear();
            loadedLevel = pendingLoad = -1;
            frame = 0;
            quitRequested = false;
            Time.timeScale = 1f;
            Time.deltaTime = 0f;
            PlayerPrefs.DeleteAll();
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            RenderSettings.Reset();
            UnityEngine.Advertisements.Advertisement.Reset();
            GoogleMobileAds.Api.RewardBasedVideoAd.Reset();
            ChartboostSDK.Chartboost.Reset();
            AdColony.Ads.Reset();
            Vungle.Reset();
        }
    }
}

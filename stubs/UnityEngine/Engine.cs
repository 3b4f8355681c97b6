// Stand-in for the engine's player loop, Time and coroutines. `Engine` itself is NOT a Unity API: it is the small
// frame driver the host and the tests call (register and load scenes, advance frames or seconds at 60 frames a
// second, make prefab assets, raise physics contacts, reset everything between tests).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static string currentScene = "";
        internal static bool building, makingAssets;
        static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
        internal static AsyncOperation pendingLoad;
        internal static event Action DeviceTick, PhysicsTick, LateTick;
        static float fixedAccum;

        public static void RegisterScene(string name, Action build) => scenes.Add(new KeyValuePair<string, Action>(name, build));
        public static string ActiveScene => currentScene;

        /// <summary>Builds a prefab asset: objects made inside are templates (no lifecycle, not found, kept across loads).</summary>
        public static GameObject Prefab(string name, Action<GameObject> build)
        {
            bool was = makingAssets; makingAssets = true;
            var go = new GameObject(name);
            try { build?.Invoke(go); } finally { makingAssets = was; }
            return go;
        }

        /// <summary>Destroys every object, forgets scenes and resets time and input: a fresh engine for a test.</summary>
        public static void Reset()
        {
            foreach (var g in objects.ToList()) { g.keep = false; g.asset = false; }
            foreach (var g in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(g);
            objects.Clear(); scenes.Clear(); destroyQueue.Clear(); pendingLoad = null; currentScene = "";
            Time.Reset(); fixedAccum = 0; Rewired.ReInput.Reset(); Input.Reset(); LeanTween.Reset(); SceneManager.Reset();
            EventSystems.EventSystem.current = null;
        }

        public static void Frames(int n) { for (int i = 0; i < n; i++) Step(); }
        public static void Run(float seconds) { Frames(Math.Max(1, (int)Math.Round(seconds / FrameTime))); }

        public static void Step()
        {
            Time.BeginFrame(FrameTime);
            DeviceTick?.Invoke();
            foreach (var mb in Behaviours()) if (!mb.started && mb.enabledState) { mb.started = true; var r = Invoke(mb, "Start", null); if (r is IEnumerator e) mb.StartCoroutine(e); }
            fixedAccum += Time.deltaTime;
            while (fixedAccum >= Time.fixedDeltaTime - 1e-6f && Time.timeScale > 0)
            {
                fixedAccum -= Time.fixedDeltaTime;
                Time.inFixed = true;
                try
                {
                    foreach (var mb in Behaviours()) if (mb.started) Call(mb, "FixedUpdate", null);
                    PhysicsTick?.Invoke();
                    RunCoroutines(Phase.Fixed);
                }
                finally { Time.inFixed = false; }
            }
            foreach (var mb in Behaviours()) if (mb.started && mb.enabledState) Call(mb, "Update", null);
            RunCoroutines(Phase.Update);
            foreach (var mb in Behaviours()) if (mb.started && mb.enabledState) Call(mb, "LateUpdate", null);
            LateTick?.Invoke();
            RunCoroutines(Phase.EndOfFrame);
            foreach (var d in destroyQueue.Where(d => d.at <= Time.time).ToList()) { destroyQueue.Remove(d); DestroyNow(d.obj); }
            if (pendingLoad != null && pendingLoad.ReadyToLoad) { var op = pendingLoad; pendingLoad = null; Load(op.sceneName); op.Finish(); }
            Time.frameCount++;
        }

        /// <summary>Active behaviours in the order they were made.</summary>
        internal static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => !m.destroyed && m.enabledState).OrderBy(m => m.id).ToList();

        enum Phase { Fixed, Update, EndOfFrame }
        static void RunCoroutines(Phase phase)
        {
            foreach (var mb in objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                foreach (var co in mb.coroutines.ToList())
                    if (!co.done && co.Ready(phase == Phase.Fixed, phase == Phase.EndOfFrame)) co.Step();
        }

        internal static IEnumerable<Object> Live(Type t)
        {
            var gos = objects.Where(g => !g.destroyed && g.activeInHierarchy);
            if (t == typeof(GameObject)) return gos.Cast<Object>().ToList();
            return gos.SelectMany(g => g.components).Where(c => !c.destroyed && t.IsInstanceOfType(c)).Cast<Object>().ToList();
        }

        /// <summary>Awake, OnEnable and OnDisable for a subtree, as its activity and enabled flags now stand.</summary>
        internal static void Refresh(GameObject g)
        {
            if (building || g.destroyed || g.IsAsset) return;
            foreach (var c in g.components.ToList()) if (c is MonoBehaviour mb) RefreshOne(mb);
            foreach (var ch in g.transform.children.ToList()) Refresh(ch.gameObject);
        }

        internal static void RefreshOne(MonoBehaviour mb)
        {
            var g = mb.gameObject;
            if (building || mb.destroyed || g.IsAsset) return;
            if (g.activeInHierarchy && !mb.awoken) { mb.awoken = true; Call(mb, "Awake", null); }
            bool en = g.activeInHierarchy && mb.enabled && !mb.destroyed;
            if (en && !mb.enabledState) { mb.enabledState = true; Call(mb, "OnEnable", null); }
            else if (!en && mb.enabledState) { mb.enabledState = false; Call(mb, "OnDisable", null); }
            if (!g.activeInHierarchy) mb.StopAllCoroutines();
        }

        internal static void QueueDestroy(Object o, float delay)
        {
            if (ReferenceEquals(o, null) || o.destroyed) return;
            // A ScriptableObject or a prefab asset passed to Destroy is silently ignored in this
            // stub, while Unity destroys ScriptableObject instances and refuses to destroy assets
            // with a logged error.
            if (o is ScriptableObject || (o is GameObject ga && ga.IsAsset)) return;
            destroyQueue.Add((o, Time.time + delay));
        }

        internal static void DestroyNow(Object o)
        {
            if (ReferenceEquals(o, null) || o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (var ch in g.transform.children.ToList()) DestroyNow(ch.gameObject);
                foreach (var c in g.components.ToList()) DestroyComponent(c);
                g.destroyed = true;
                g.transform.parentField?.children.Remove(g.transform);
                objects.Remove(g);
            }
            else if (o is Transform t) DestroyNow(t.gameObject);
            else if (o is Component c) { DestroyComponent(c); c.gameObject.components.Remove(c); }
            else o.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.enabledState) { mb.enabledState = false; Call(mb, "OnDisable", null); }
                mb.StopAllCoroutines();
                if (mb.awoken) Call(mb, "OnDestroy", null);
            }
            c.destroyed = true;
        }

        internal static void Load(string name)
        {
            foreach (var g in objects.Where(g => g.transform.parent == null && !g.keep && !g.asset).ToList()) DestroyNow(g);
            var entry = scenes.FirstOrDefault(s => s.Key == name);
            // A scene missing from the list throws ArgumentException here, while Unity's
            // SceneManager.LoadScene logs this message as an error and does not throw.
            if (entry.Value == null) throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            currentScene = name;
            int first = objects.Count;
            building = true;
            try { entry.Value(); } finally { building = false; }
            foreach (var g in objects.Skip(first).Where(g => g.transform.parent == null).ToList()) Refresh(g);
            SceneManager.Loaded();
        }

        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.Key == name);

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static MethodInfo Find(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out var m)) return m;
            for (var ty = t; ty != null && m == null; ty = ty.BaseType)
                m = ty.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                      .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(t, name)] = m;
        }

        /// <summary>Sends a message; true when the script has a method of that name.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object arg) { Invoke(mb, name, arg); return Find(mb.GetType(), name) != null; }
        internal static object Invoke(MonoBehaviour mb, string name, object arg)
        {
            var m = Find(mb.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        /// <summary>Raises a physics message on both objects, as the physics engine would on a contact.</summary>
        public static void Contact(GameObject a, GameObject b, string message)
        {
            bool collision = message.StartsWith("OnCollision");
            a.SendMessage(message, collision ? (object)new Collision2D(b) : b.GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
            b.SendMessage(message, collision ? (object)new Collision2D(a) : a.GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>The editor's gizmo pass: OnDrawGizmos on every active script, OnDrawGizmosSelected on the selection's.</summary>
        public static void DrawGizmos(GameObject selected)
        {
            Gizmos.drawn.Clear();
            foreach (var mb in Behaviours()) Call(mb, "OnDrawGizmos", null);
            if (selected != null) foreach (var mb in selected.GetComponents<MonoBehaviour>()) Call(mb, "OnDrawGizmosSelected", null);
        }

        internal static string PathOf(Transform t) => t.parent == null ? "/" + t.name : PathOf(t.parent) + "/" + t.name;

        // ---- serialization as Unity's serializer sees a component's fields ----
        internal static IEnumerable<FieldInfo> SerializedFields(Type t)
        {
            for (var ty = t; ty != null && ty != typeof(MonoBehaviour) && ty != typeof(Object); ty = ty.BaseType)
                foreach (var f in ty.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType))
                        yield return f;
        }
        static bool Serializable(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            // Through this recursion, nested containers such as List<List<int>> or arrays of lists
            // pass as serialized, though Unity's serializer skips fields of nested collection
            // types.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsPointer) return false;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.Namespace == "UnityEngine" && t.IsValueType
                   || t.IsSerializable && !t.IsGenericTypeDefinition && !(t.IsGenericType && !typeof(Events.UnityEventBase).IsAssignableFrom(t));
        }
        static bool Plain(Type t) => !t.IsValueType && !typeof(Object).IsAssignableFrom(t) && t != typeof(string) && !t.IsArray && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null;

        internal static void SerializedDefaults(object o, int depth = 0)
        {
            if (depth > 4) return;
            foreach (var f in SerializedFields(o.GetType()))
            {
                var t = f.FieldType;
                if (f.GetValue(o) != null || t.IsValueType) continue;
                if (t == typeof(string)) f.SetValue(o, "");
                else if (t.IsArray) f.SetValue(o, Array.CreateInstance(t.GetElementType(), 0));
                else if (Plain(t) && (t.IsSerializable || t.IsGenericType)) { var v = Activator.CreateInstance(t); if (!t.IsGenericType) SerializedDefaults(v, depth + 1); f.SetValue(o, v); }
            }
        }

        internal static T Clone<T>(T original, Transform parent, bool worldStays, Action<Transform> place) where T : Object
        {
            if (original is ScriptableObject) { var so = (T)Activator.CreateInstance(original.GetType()); CopyFields(original, so, new Dictionary<Object, Object>()); return so; }
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            // Instantiating an Object that is neither a GameObject, a component nor a
            // ScriptableObject gives a fresh default instance with no fields copied, whereas
            // Unity's Instantiate copies the original.
            if (srcGo == null) return (T)Activator.CreateInstance(original.GetType());
            var map = new Dictionary<Object, Object>();
            bool was = building; building = true;
            GameObject copy;
            try
            {
                copy = CloneTree(srcGo, null, map);
                copy.name = srcGo.name + "(Clone)";
                foreach (var pair in map.ToList()) if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, pair.Value, map);
                if (parent != null) copy.transform.SetParent(parent, worldStays);
                place?.Invoke(copy.transform);
            }
            finally { building = was; }
            Refresh(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            bool was = makingAssets; makingAssets = false;
            var g = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            makingAssets = was;
            g.activeSelfField = src.activeSelfField;
            map[src] = g; map[src.transform] = g.transform;
            if (parent != null) g.transform.SetParent(parent, false);
            var st = src.transform; var t = g.transform;
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            if (st is RectTransform sr && t is RectTransform tr) { tr.anchoredPosition = sr.anchoredPosition; tr.sizeDelta = sr.sizeDelta; tr.pivot = sr.pivot; }
            foreach (var c in src.components.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = g;
                if (c is Behaviour b) ((Behaviour)n).enabled = b.enabled;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (var ch in src.transform.children) CloneTree(ch.gameObject, g.transform, map);
            return g;
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (var f in SerializedFields(src.GetType())) f.SetValue(dst, CopyValue(f.GetValue(src), map));
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                case Array a:
                    var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
                    return na;
                case IList l when v.GetType().IsGenericType:
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in l) nl.Add(CopyValue(x, map));
                    return nl;
                case Events.UnityEventBase ev: return ev.CloneFor(map);
            }
            var t = v.GetType();
            if (t.IsValueType || !t.IsSerializable || t.GetConstructor(Type.EmptyTypes) == null) return v;
            var copy = Activator.CreateInstance(t);
            CopyFields(v, copy, map);
            return copy;
        }
    }

    public static class Time
    {
        static float scaledDelta, unscaledDelta;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// This does not move within a frame and only grows by the fixed 1/60 second per Step.
        /// Unity reads the real clock here, so its value also advances during a frame.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        /// <summary>
        /// This counts from the last Reset and is not restarted by a scene load, unlike Unity,
        /// which resets it on each load.
        /// </summary>
        public static float timeSinceLevelLoad => time;
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>
        /// This is stored but never applied here. Unity caps deltaTime with it, but that could have
        /// no effect while every frame is 1/60 second.
        /// </summary>
        public static float maximumDeltaTime { get; set; } = 1f / 3f;
        public static int frameCount { get; internal set; }
        internal static bool inFixed;
        public static float deltaTime => inFixed ? fixedDeltaTime : scaledDelta;
        public static float unscaledDeltaTime => unscaledDelta;
        /// <summary>
        /// This is not smoothed: it equals the scaled frame delta, while Unity averages it over
        /// recent frames.
        /// </summary>
        public static float smoothDeltaTime => scaledDelta;
        internal static void BeginFrame(float dt) { unscaledDelta = dt; scaledDelta = dt * timeScale; time += scaledDelta; unscaledTime += dt; }
        internal static void Reset() { time = unscaledTime = scaledDelta = unscaledDelta = 0; timeScale = 1; fixedDeltaTime = 0.02f; frameCount = 0; inFixed = false; }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float s) { seconds = s; } }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float seconds, until = -1;
        public WaitForSecondsRealtime(float s) { seconds = s; }
        public override bool keepWaiting { get { if (until < 0) until = Time.realtimeSinceStartup + seconds; return Time.realtimeSinceStartup < until; } }
    }
    public class WaitUntil : CustomYieldInstruction { Func<bool> p; public WaitUntil(Func<bool> p) { this.p = p; } public override bool keepWaiting => !p(); }
    public class WaitWhile : CustomYieldInstruction { Func<bool> p; public WaitWhile(Func<bool> p) { this.p = p; } public override bool keepWaiting => p(); }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        object wait; int waitFrame; float until;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

        internal bool Ready(bool fixedPhase, bool endPhase)
        {
            switch (wait)
            {
                case WaitForFixedUpdate _: return fixedPhase;
                case WaitForEndOfFrame _: return endPhase;
                case WaitForSeconds _: return !fixedPhase && !endPhase && Time.time >= until && Time.frameCount > waitFrame;
                case Coroutine c: return !fixedPhase && !endPhase && c.done;
                case AsyncOperation op: return !fixedPhase && !endPhase && op.isDone;
                case CustomYieldInstruction cy: return !fixedPhase && !endPhase && !cy.keepWaiting;
                default: return !fixedPhase && !endPhase && Time.frameCount > waitFrame;
            }
        }

        internal void Step()
        {
            while (!done)
            {
                if (stack.Count == 0) { done = true; owner.coroutines.Remove(this); return; }
                var e = stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); done = true; owner.coroutines.Remove(this); return; }
                if (done) return;
                if (!more) { stack.Pop(); continue; }
                var cur = e.Current;
                if (cur is IEnumerator inner && !(cur is CustomYieldInstruction)) { stack.Push(inner); continue; }
                wait = cur; waitFrame = Time.frameCount;
                if (cur is WaitForSeconds w) until = Time.time + w.seconds;
                return;
            }
        }
    }
}

// Stand-in for UnityEngine.Object, GameObject, Component, Transform, Behaviour and MonoBehaviour: the engine's object
// model (hierarchy, activity, lifecycle messages by reflection, deferred Destroy, Instantiate with reference
// remapping, DontDestroyOnLoad, FindObjectOfType), written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal int id = ++nextId;
        internal bool destroyed;
        string _name;
        public virtual string name { get => _name ?? GetType().Name; set => _name = value; }
        public int GetInstanceID() => id;
        public override string ToString() => name + " (" + GetType().Name + ")";

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o is Object u ? this == u : o == null && IsNull(this);
        public override int GetHashCode() => id;

        public static void Destroy(Object o) => Engine.QueueDestroy(o, 0);
        public static void Destroy(Object o, float t) => Engine.QueueDestroy(o, t);
        public static void DestroyImmediate(Object o) => Engine.DestroyNow(o);
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? (o as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type t) => Engine.Live(t).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Live(typeof(T)).Cast<T>().ToArray();
        public static Object[] FindObjectsOfType(Type t)
        {
            var found = Engine.Live(t).ToArray();
            var typed = (Object[])Array.CreateInstance(t, found.Length);
            Array.Copy(found, typed, found.Length);
            return typed;
        }

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null, false);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Instantiate(original, position, rotation, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return Engine.Clone(original, parent, false, t => { t.position = position; t.rotation = rotation; });
        }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => Engine.Clone(original, parent, worldPositionStays, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Instantiate(original, parent, false);
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// CreateInstance here is a plain constructor call, so the name falls back to the type
        /// name. In Unity a newly created ScriptableObject has an empty name.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool keep;
        internal bool asset;
        internal string sceneName;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            sceneName = Engine.currentScene;
            asset = Engine.makingAssets;
            Engine.objects.Add(this);
            components.Add(new RectTransform { gameObject = this });
        }
        public GameObject(string name, params Type[] types) : this(name) { foreach (var t in types) AddComponent(t); }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy => !destroyed && !IsAsset && activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool IsAsset => transform.root.gameObject.asset;
        public bool active { get => activeInHierarchy; set => SetActive(value); }

        public void SetActive(bool value)
        {
            if (activeSelfField == value) return;
            activeSelfField = value;
            Engine.Refresh(this);
        }

        public bool CompareTag(string t) => tag == t;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type t)
        {
            if (t == typeof(Transform) || t == typeof(RectTransform)) return transform;
            var c = (Component)Activator.CreateInstance(t, true);
            c.gameObject = this;
            Engine.SerializedDefaults(c);
            components.Add(c);
            foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null && !r.type.IsAbstract) AddComponent(r.type);
            Engine.Refresh(this);
            return c;
        }

        public Component GetComponent(Type t) => components.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed);
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public T[] GetComponents<T>() => components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(transform, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(Transform t, bool inactive, List<T> list)
        {
            if (!inactive && !t.gameObject.activeInHierarchy && !t.gameObject.IsAsset) return;
            list.AddRange(t.gameObject.GetComponents<T>());
            foreach (var c in t.children.ToList()) Collect(c, inactive, list);
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent) { var c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
            return default;
        }
        public T[] GetComponentsInParent<T>()
        {
            var list = new List<T>();
            for (Transform t = transform; t != null; t = t.parent) list.AddRange(t.gameObject.GetComponents<T>());
            return list.ToArray();
        }

        public void SendMessage(string method) => SendMessage(method, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string method, SendMessageOptions options) => SendMessage(method, null, options);
        public void SendMessage(string method, object value) => SendMessage(method, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string method, object value, SendMessageOptions options)
        {
            bool found = false;
            foreach (var c in components.ToList())
                if (c is MonoBehaviour mb && !c.destroyed) found |= Engine.Call(mb, method, value);
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + method + " has no receiver!");
        }

        public static GameObject Find(string path)
        {
            return Engine.objects.FirstOrDefault(g => !g.destroyed && g.activeInHierarchy && (g.name == path || Engine.PathOf(g.transform).EndsWith("/" + path.TrimStart('/'))));
        }
        /// <summary>
        /// A tag that is not defined simply matches nothing here and gives null. Unity throws for
        /// an undefined tag.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(g => !g.destroyed && g.activeInHierarchy && g.tag == tag);
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get => go; internal set => go = value; }
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public string tag { get => go.tag; set => go.tag = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type t) => go.GetComponent(t);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public T[] GetComponentsInParent<T>() => go.GetComponentsInParent<T>();
        public bool CompareTag(string t) => go.tag == t;
        public void SendMessage(string method) => go.SendMessage(method);
        public void SendMessage(string method, SendMessageOptions options) => go.SendMessage(method, null, options);
        public void SendMessage(string method, object value) => go.SendMessage(method, value);
        public void SendMessage(string method, object value, SendMessageOptions options) => go.SendMessage(method, value, options);
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set { if (_enabled == value) return; _enabled = value; if (this is MonoBehaviour mb && mb.awoken) Engine.RefreshOne(mb); }
        }
        public bool isActiveAndEnabled => _enabled && go != null && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enabledState;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine(this, routine);
            coroutines.Add(co);
            co.Step();
            return co;
        }
        public Coroutine StartCoroutine(string method) => StartCoroutine((IEnumerator)Engine.Invoke(this, method, null));
        public void StopCoroutine(Coroutine co) { if (co != null) { co.done = true; coroutines.Remove(co); } }
        public void StopCoroutine(IEnumerator routine) { foreach (var c in coroutines.Where(c => c.stack.Contains(routine)).ToList()) StopCoroutine(c); }
        public void StopAllCoroutines() { foreach (var c in coroutines.ToList()) StopCoroutine(c); }
        /// <summary>
        /// Runs as a coroutine here, so StopCoroutine and StopAllCoroutines also cancel a pending
        /// Invoke. In Unity an Invoke is a separate timer that only CancelInvoke stops.
        /// </summary>
        public void Invoke(string method, float delay) => StartCoroutine(Delayed(method, delay));
        IEnumerator Delayed(string method, float delay) { yield return new WaitForSeconds(delay); Engine.Call(this, method, null); }
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = Vector3.one;

        public Transform parent { get => parentField; set => SetParent(value, true); }
        public Transform root { get { var t = this; while (t.parentField != null) t = t.parentField; return t; } }
        public int childCount => children.Count;
        public Transform GetChild(int i) => children[i];
        /// <summary>
        /// Here a root transform always reports index 0, and SetSiblingIndex leaves roots alone.
        /// Unity reports and changes a root's place among the scene's root objects.
        /// </summary>
        public int GetSiblingIndex() => parentField == null ? 0 : parentField.children.IndexOf(this);
        public void SetSiblingIndex(int i) { if (parentField == null) return; parentField.children.Remove(this); parentField.children.Insert(Math.Min(i, parentField.children.Count), this); }
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
        /// <summary>
        /// Matches only a direct child by exact name. Unity's Transform.Find also accepts a
        /// slash-separated path such as a/b and walks down it.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            for (var a = p; a != null; a = a.parentField)
                if (a == this) { Debug.LogError("Cannot set the parent of " + name + " to itself or its child"); return; }
            Vector3 wp = position; Quaternion wr = rotation; Vector3 ws = lossyScale;
            parentField?.children.Remove(this);
            parentField = p;
            p?.children.Add(this);
            if (worldPositionStays) { position = wp; rotation = wr; localScale = Div(ws, p == null ? Vector3.one : p.lossyScale); }
            if (go != null) Engine.Refresh(go);
        }
        static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);

        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Quaternion localRotation { get => localRot; set => localRot = value; }
        public Vector3 localScale { get => localScl; set => localScl = value; }
        public Vector3 lossyScale => parentField == null ? localScl : Vector3.Scale(parentField.lossyScale, localScl);
        public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRot = Quaternion.Euler(value); }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public Vector3 position
        {
            get => parentField == null ? localPos : parentField.TransformPoint(localPos);
            set => localPos = parentField == null ? value : parentField.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentField == null ? localRot : parentField.rotation * localRot;
            set => localRot = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value;
        }
        public Vector3 right { get => rotation * Vector3.right; set => rotation = Quaternion.FromToRotation(Vector3.right, value); }
        public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.FromToRotation(Vector3.up, value); }
        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p) => Div(Quaternion.Inverse(rotation) * (p - position), lossyScale);
        public Vector3 TransformDirection(Vector3 d) => rotation * d;
        /// <summary>
        /// Moves along world axes. Unity's Translate(Vector3) defaults to Space.Self and moves
        /// along the transform's own rotated axes.
        /// </summary>
        public void Translate(Vector3 d) => position += d;
        public void Rotate(Vector3 euler) => localRot = localRot * Quaternion.Euler(euler);
        public void Rotate(Vector3 axis, float angle) => localRot = localRot * Quaternion.AngleAxis(angle, axis);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public Type type; public RequireComponent(Type t) { type = t; } }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    public class PropertyAttribute : Attribute { }
    public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string h) { } }
    public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string t) { } }
    public class TextAreaAttribute : PropertyAttribute { }
    public class RangeAttribute : PropertyAttribute { public RangeAttribute(float a, float b) { } }
    public class ExecuteInEditMode : Attribute { }
    public class DisallowMultipleComponent : Attribute { }
}

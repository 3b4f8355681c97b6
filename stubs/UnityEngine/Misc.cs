// Stand-ins for UnityEngine's static services and plain components: Debug, Application, PlayerPrefs, Screen, Input,
// Cursor, Resources (JSON data under a Resources folder; blank placeholders for art), physics (stored values only,
// bodies moved by velocity), renderers, materials, animator, audio, camera, canvas group, particles, gizmos.
// Only the members the game's scripts call; no picture or sound is made.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception e) => Console.WriteLine("Exception: " + e);
        /// <summary>
        /// Both debug drawing calls have empty bodies in this stub, so nothing is drawn, unlike
        /// Unity, which shows the line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        public static void DrawLine(Vector3 a, Vector3 b) { }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, LinuxPlayer = 13 }
    public enum SystemLanguage { English = 10, Finnish = 13, French = 14, German = 15, Italian = 21, Japanese = 22, Portuguese = 28, Russian = 30, Spanish = 34, Swedish = 35, ChineseSimplified = 40 }

    public static class Application
    {
        static string dataPath;
        /// <summary>The stand-in lets the host point this folder anywhere (tests use a temporary one).</summary>
        public static string persistentDataPath
        {
            get { if (dataPath == null) { dataPath = Path.Combine(Path.GetTempPath(), "game-data"); Directory.CreateDirectory(dataPath); } return dataPath; }
            set { dataPath = value; Directory.CreateDirectory(value); }
        }
        /// <summary>
        /// Always true in this stub, unlike Unity, where it is false in the editor outside play
        /// mode.
        /// </summary>
        public static bool isPlaying => true;
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static bool quitRequested { get; private set; }
        /// <summary>
        /// Only sets a flag and logs here, unlike Unity, where a built player exits.
        /// </summary>
        public static void Quit() { quitRequested = true; Debug.Log("Application.Quit"); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetInt(string key, int v) => values[key] = v;
        public static int GetInt(string key, int def = 0) => values.TryGetValue(key, out var v) && v is int i ? i : def;
        public static bool HasKey(string key) => values.ContainsKey(key);
        /// <summary>
        /// Empty here: the values live only in the static dictionary and are lost when the process
        /// ends, unlike Unity, which writes them to disk.
        /// </summary>
        public static void Save() { }
    }

    public struct Resolution
    {
        public int width, height, refreshRate;
        public override string ToString() => width + " x " + height + " @ " + refreshRate + "Hz";
    }

    public static class Screen
    {
        public static Resolution[] resolutions { get; } =
        {
            new Resolution { width = 1280, height = 720, refreshRate = 60 },
            new Resolution { width = 1600, height = 900, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 60 },
        };
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; set; } = true;
        public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
        /// <summary>
        /// The new size takes effect at once in this stub, unlike Unity, which applies it at the
        /// end of the frame.
        /// </summary>
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, A = 97, D = 100, P = 112, S = 115, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, F1 = 282, Mouse0 = 323 }

    public struct Touch { public Vector2 deltaPosition, position; }

    /// <summary>Keys, mouse and touches are states the host sets.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static int downFrame = -1;
        public static Vector3 mousePosition { get; set; }
        public static bool mousePresent => true;
        public static bool touchSupported => false;
        public static int touchCount => 0;
        public static Touch GetTouch(int i) => new Touch();
        public static bool GetKey(KeyCode k) => held.Contains(k) || GetKeyDown(k);
        public static bool GetKeyDown(KeyCode k) => downFrame == Time.frameCount && down.Contains(k);
        public static bool GetMouseButtonDown(int b) => GetKeyDown(KeyCode.Mouse0 + b);
        public static bool GetMouseButton(int b) => GetKey(KeyCode.Mouse0 + b);
        /// <summary>Host: the key goes down in the next frame and up after it.</summary>
        public static void PressKey(KeyCode k) { if (downFrame != Time.frameCount) down.Clear(); down.Add(k); downFrame = Time.frameCount; }
        internal static void Reset() { held.Clear(); down.Clear(); }
    }

    public static class QualitySettings { public static int vSyncCount { get; set; } }

    public static class Cursor { public static bool visible { get; set; } = true; }

    public static class Resources
    {
        /// <summary>Folder holding the data assets as JSON; the stand-in's own setting.</summary>
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type type)
        {
            string key = type.Name + ":" + path;
            // Unlike Unity, a path with no JSON file gives a cached blank placeholder for any type
            // except ScriptableObject. Unity would return null there.
            if (cache.TryGetValue(key, out var o) && o) return o;
            string file = Path.Combine(root, path + ".json");
            if (File.Exists(file)) o = (Object)FromJson(File.ReadAllText(file), type);
            else if (type == typeof(GameObject)) o = Engine.Prefab(Path.GetFileName(path), null);
            else if (!typeof(ScriptableObject).IsAssignableFrom(type)) o = Placeholder(type, Path.GetFileName(path));
            else return null;
            return cache[key] = o;
        }

        internal static Object Placeholder(Type type, string name)
        {
            if (type == typeof(GameObject)) return Engine.Prefab(name, null);
            var o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings { Converters = { new AssetConverter() }, ObjectCreationHandling = ObjectCreationHandling.Replace };
        internal static object FromJson(string json, Type type)
        {
            var o = JsonConvert.DeserializeObject(json, type, settings);
            if (o is Object u) Engine.SerializedDefaults(u);
            return o;
        }

        /// <summary>An art reference in data is its name (a blank placeholder) or an object of its fields.</summary>
        class AssetConverter : JsonConverter
        {
            public override bool CanConvert(Type t) => typeof(Object).IsAssignableFrom(t) && !typeof(ScriptableObject).IsAssignableFrom(t) && !typeof(Component).IsAssignableFrom(t);
            public override bool CanWrite => false;
            public override void WriteJson(JsonWriter w, object v, JsonSerializer s) => throw new NotSupportedException();
            public override object ReadJson(JsonReader r, Type t, object existing, JsonSerializer s)
            {
                var token = JToken.Load(r);
                if (token.Type == JTokenType.Null) return null;
                if (token.Type == JTokenType.String) return Load((string)token, t);
                var o = Placeholder(t, (string)token["name"] ?? t.Name);
                s.Populate(token.CreateReader(), o);
                return o;
            }
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Newtonsoft is used here, so public properties are read and written too. Unity's
        /// JsonUtility handles only public and [SerializeField] fields.
        /// </summary>
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json);
        public static string ToJson(object o) => JsonConvert.SerializeObject(o);
    }

    public struct LayerMask
    {
        public int value;
        /// <summary>The fixed list of layer names the game uses.</summary>
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player", "HostileEnvironment" };
        /// <summary>
        /// Layer names come from this fixed array rather than the project's settings. An unknown
        /// name gives -1, as in Unity.
        /// </summary>
        public static int NameToLayer(string n) => Array.IndexOf(names, n);
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
    }

    // ---- physics ----
    public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }

    public static class Physics2D
    {
        public static Vector2 gravity { get; set; } = new Vector2(0, -9.81f);
        /// <summary>
        /// Unlike Unity, the ray has a finite length of 1e6 rather than infinity, and Linecast
        /// tests only enabled box colliders. Circle, polygon and edge colliders are never hit.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 dir) => Linecast(origin, origin + dir.normalized * 1e6f, ~(1 << 2));
        /// <summary>The nearest enabled box collider on the mask's layers that the segment crosses (no trigger filtering).</summary>
        public static RaycastHit2D Linecast(Vector2 a, Vector2 b, int mask)
        {
            var best = new RaycastHit2D();
            float bestT = float.MaxValue;
            foreach (BoxCollider2D c in Engine.Live(typeof(BoxCollider2D)))
            {
                if (!c.enabled || (mask & (1 << c.gameObject.layer)) == 0) continue;
                Vector2 center = c.transform.position, half = Vector2.Scale(c.size, c.transform.lossyScale) * 0.5f;
                float t0 = 0, t1 = 1;
                if (!Slab(a.x, b.x - a.x, center.x - half.x, center.x + half.x, ref t0, ref t1) || !Slab(a.y, b.y - a.y, center.y - half.y, center.y + half.y, ref t0, ref t1)) continue;
                if (t0 < bestT) { bestT = t0; best = new RaycastHit2D { collider = c, point = a + (b - a) * t0 }; }
            }
            return best;
        }
        static bool Slab(float p, float d, float lo, float hi, ref float t0, ref float t1)
        {
            if (Math.Abs(d) < 1e-9f) return p >= lo && p <= hi;
            float u = (lo - p) / d, v = (hi - p) / d;
            if (u > v) (u, v) = (v, u);
            t0 = Math.Max(t0, u); t1 = Math.Min(t1, v);
            return t0 <= t1;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
        public Vector2 point { get; set; }
        public static implicit operator bool(RaycastHit2D h) => h.collider != null;
    }

    public class Rigidbody2D : Component
    {
        [SerializeField] RigidbodyType2D type;
        [SerializeField] bool sim = true;
        [SerializeField] float gravityScaleField = 1;
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public float rotation { get; set; }
        public RigidbodyType2D bodyType { get => type; set { type = value; if (value == RigidbodyType2D.Static) velocity = Vector2.zero; } }
        public bool isKinematic { get => type == RigidbodyType2D.Kinematic; set => type = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        public bool simulated { get => sim; set => sim = value; }
        public float gravityScale { get => gravityScaleField; set => gravityScaleField = value; }
        public Vector2 position => transform.position;
        /// <summary>
        /// Unity divides the force by the body's mass. This stub has no mass, so it acts as if the
        /// mass were 1.
        /// </summary>
        public void AddForce(Vector2 f) { if (type == RigidbodyType2D.Dynamic) velocity += f * Time.fixedDeltaTime; }
        public void MoveRotation(float angle) { rotation = angle; transform.rotation = Quaternion.Euler(0, 0, angle); }
        /// <summary>
        /// Moves the transform at once, unlike Unity, where the body reaches the position during
        /// the next physics step.
        /// </summary>
        public void MovePosition(Vector2 p) => transform.position = new Vector3(p.x, p.y, transform.position.z);

        static Rigidbody2D() { Engine.PhysicsTick += Tick; }
        /// <summary>Plain integration: dynamic bodies fall by gravity, simulated bodies move by velocity.</summary>
        static void Tick()
        {
            // Bodies are only integrated here. Unlike Unity, no collisions are resolved and no
            // collision or trigger messages are sent.
            foreach (Rigidbody2D rb in Engine.Live(typeof(Rigidbody2D)))
            {
                if (!rb.sim || rb.type == RigidbodyType2D.Static) continue;
                if (rb.type == RigidbodyType2D.Dynamic) rb.velocity += Physics2D.gravity * rb.gravityScaleField * Time.fixedDeltaTime;
                rb.transform.position += (Vector3)(rb.velocity * Time.fixedDeltaTime);
                if (rb.angularVelocity != 0) rb.transform.Rotate(new Vector3(0, 0, rb.angularVelocity * Time.fixedDeltaTime));
            }
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
    }
    public class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one; }
    public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
    public class PolygonCollider2D : Collider2D { }
    public class EdgeCollider2D : Collider2D { }

    public class Collision2D
    {
        readonly GameObject other;
        internal Collision2D(GameObject other) { this.other = other; }
        public Collider2D collider => other.GetComponent<Collider2D>();
        public GameObject gameObject => other;
        public Transform transform => other.transform;
    }

    public class Collider : Component
    {
        [SerializeField] bool on = true;
        public bool enabled { get => on; set => on = value; }
        /// <summary>
        /// Unlike Unity, the box is centred on the transform and sized by its scale, not by the
        /// collider's shape. The same holds for Renderer.bounds.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }
    public class BoxCollider : Collider { }

    // ---- rendering ----
    public class Texture : Object { public int width = 1, height = 1; }
    public class Texture2D : Texture { }
    public class Sprite : Object { public Texture2D texture = new Texture2D(); }
    public class Material : Object
    {
        public Color color = Color.white;
        public Material() { }
        public Material(Material m) { color = m.color; name = m.name; }
    }
    public class MaterialPropertyBlock
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void SetFloat(string n, float v) => values[n] = v;
        public void SetVector(string n, Vector4 v) => values[n] = v;
        public void SetTexture(string n, Texture v) => values[n] = v;
        public void SetColor(string n, Color v) => values[n] = v;
    }

    public class Renderer : Component
    {
        [SerializeField] bool on = true;
        [SerializeField] Material shared;
        Material own;
        internal MaterialPropertyBlock block;
        public bool enabled { get => on; set => on = value; }
        public bool isVisible => on && go.activeInHierarchy;
        public Material sharedMaterial { get => shared ??= new Material(); set { shared = value; own = null; } }
        public Material material { get => own ??= new Material(sharedMaterial); set => own = value; }
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public void SetPropertyBlock(MaterialPropertyBlock b) => block = b;

        bool seen;
        static Renderer() { Engine.LateTick += Visibility; }
        /// <summary>OnBecameVisible/OnBecameInvisible when a renderer comes into or leaves the main camera's view.</summary>
        static void Visibility()
        {
            var cam = Camera.main;
            if (cam == null) return;
            var planes = GeometryUtility.CalculateFrustumPlanes(cam);
            foreach (Renderer r in Engine.Live(typeof(Renderer)))
            {
                bool now = r.on && GeometryUtility.TestPlanesAABB(planes, r.bounds);
                if (now == r.seen) continue;
                r.seen = now;
                // Only the main camera counts here, unlike Unity, where any camera, the editor's
                // Scene view included, makes a renderer visible.
                r.gameObject.SendMessage(now ? "OnBecameVisible" : "OnBecameInvisible", SendMessageOptions.DontRequireReceiver);
            }
        }
        /// <summary>
        /// Empty in this stub, so b is left unchanged, unlike Unity, which copies the renderer's
        /// stored values into it.
        /// </summary>
        public void GetPropertyBlock(MaterialPropertyBlock b) { }
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }
    public class MeshRenderer : Renderer { }
    /// <summary>
    /// Clear has an empty body here.
    /// </summary>
    public class TrailRenderer : Renderer { public float time = 1; public void Clear() { } }
    public class LineRenderer : Renderer
    {
        [SerializeField] Vector3[] points = new Vector3[0];
        public bool useWorldSpace = true;
        public int positionCount { get => points.Length; set => Array.Resize(ref points, value); }
        public void SetPositions(Vector3[] p) { for (int i = 0; i < Math.Min(p.Length, points.Length); i++) points[i] = p[i]; }
        public void SetPosition(int i, Vector3 p) => points[i] = p;
        public Vector3 GetPosition(int i) => points[i];
        public int GetPositions(Vector3[] p) { int n = Math.Min(p.Length, points.Length); Array.Copy(points, p, n); return n; }
    }
    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];
        public Bounds bounds;
    }
    public class MeshFilter : Component { public Mesh sharedMesh; public Mesh mesh { get => sharedMesh; set => sharedMesh = value; } }
    public class TextMesh : Component { public string text = ""; }
    public class CanvasRenderer : Component { }

    public class Camera : Behaviour
    {
        public Color backgroundColor = Color.black;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public bool orthographic = true;
        public float aspect => (float)Screen.width / Screen.height;
        /// <summary>
        /// Unlike Unity, which returns null when no enabled camera is tagged MainCamera, this falls
        /// back to the first live camera of any tag.
        /// </summary>
        public static Camera main => Engine.Live(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.tag == "MainCamera") ?? (Camera)Engine.Live(typeof(Camera)).FirstOrDefault();
        /// <summary>Orthographic view centred on the camera.</summary>
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position; float h = orthographicSize, w = h * aspect;
            // The camera's rotation, the orthographic flag and the field of view are ignored.
            // Every camera is treated as an unrotated orthographic one.
            return new Vector3((p.x - c.x + w) / (2 * w), (p.y - c.y + h) / (2 * h), p.z - c.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 c = transform.position; float h = orthographicSize, w = h * aspect;
            return new Vector3(c.x - w + v.x * 2 * w, c.y - h + v.y * 2 * h, c.z + v.z);
        }
    }

    public static class GeometryUtility
    {
        /// <summary>The four side planes of the camera's orthographic view (normals point inwards).</summary>
        public static Plane[] CalculateFrustumPlanes(Camera cam)
        {
            Vector3 c = cam.transform.position; float h = cam.orthographicSize, w = h * cam.aspect;
            // Only four side planes are returned, unlike the six in Unity, so the near and far
            // limits are never tested.
            return new[] { new Plane(Vector3.right, -(c.x - w)), new Plane(Vector3.left, c.x + w), new Plane(Vector3.up, -(c.y - h)), new Plane(Vector3.down, c.y + h) };
        }
        public static bool TestPlanesAABB(Plane[] planes, Bounds b)
        {
            foreach (var p in planes)
            {
                Vector3 far = new Vector3(p.normal.x >= 0 ? b.max.x : b.min.x, p.normal.y >= 0 ? b.max.y : b.min.y, p.normal.z >= 0 ? b.max.z : b.min.z);
                if (Vector3.Dot(p.normal, far) + p.distance < 0) return false;
            }
            return true;
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        /// <summary>What was drawn since the last Clear, so an editor tool's gizmos can be read back.</summary>
        public static readonly List<string> drawn = new List<string>();
        public static void DrawLine(Vector3 a, Vector3 b) => drawn.Add("line " + a + " " + b);
        public static void DrawSphere(Vector3 c, float r) => drawn.Add("sphere " + c + " " + r);
        public static void DrawWireSphere(Vector3 c, float r) => drawn.Add("wiresphere " + c + " " + r);
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public class Canvas : Behaviour { }

    public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2 }
    public class AnimatorControllerParameter { public string name; }
    /// <summary>Records the state and parameters it is told; no animation is played, but the events a state's clip
    /// holds (AddEvent, the stand-in's way to give a clip its events) are sent when their time comes.</summary>
    public class Animator : Behaviour
    {
        [SerializeField] List<string> clipEvents = new List<string>();
        readonly List<(string function, float at)> pending = new List<(string, float)>();
        public void AddEvent(string state, float time, string function) => clipEvents.Add(state + "|" + time.ToString(System.Globalization.CultureInfo.InvariantCulture) + "|" + function);
        void Schedule(string s)
        {
            foreach (var e in clipEvents.Select(x => x.Split('|')).Where(x => x[0] == s))
                pending.Add((e[2], Time.time + float.Parse(e[1], System.Globalization.CultureInfo.InvariantCulture)));
        }
        static Animator() { Engine.DeviceTick += Tick; }
        static void Tick()
        {
            foreach (Animator a in Engine.Live(typeof(Animator)))
                foreach (var p in a.pending.Where(p => p.at <= Time.time).ToList())
                {
                    a.pending.Remove(p);
                    a.gameObject.SendMessage(p.function, SendMessageOptions.DontRequireReceiver);
                }
        }
        public AnimatorCullingMode cullingMode;
        public float speed = 1;
        public AnimatorControllerParameter[] parameters = new AnimatorControllerParameter[0];
        public string state = "";
        public readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void Play(string s) { state = s; Schedule(s); }
        public void SetTrigger(string n) { values[n] = true; Schedule(n); }
        public void ResetTrigger(string n) => values.Remove(n);
        public void SetBool(string n, bool v) => values[n] = v;
        public bool GetBool(string n) => values.TryGetValue(n, out var v) && v is bool b && b;
        public void SetFloat(string n, float v) => values[n] = v;
    }

    public class ParticleSystem : Component
    {
        [SerializeField] bool emitting = true;
        [SerializeField] float rate = 10;
        public Color startColor = Color.white;
        public bool isPlaying { get; private set; } = true;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public EmissionModule emission => new EmissionModule(this);
        public struct EmissionModule
        {
            readonly ParticleSystem ps;
            internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
            public bool enabled { get => ps.emitting; set => ps.emitting = value; }
            public MinMaxCurve rateOverTime { get => new MinMaxCurve(ps.rate); set => ps.rate = value.constant; }
        }
        public struct MinMaxCurve
        {
            public float constant { get; set; }
            public MinMaxCurve(float c) { constant = c; }
        }
    }

    // ---- audio ----
    public class AudioClip : Object { [JsonProperty("length")] internal float length_ = 180f; [JsonIgnore] public float length => length_; }
    public class AudioBehaviour : Behaviour { }
    public class AudioLowPassFilter : Behaviour { public float cutoffFrequency = 5000; }
    /// <summary>The clock of a playing clip: time advances by real time times pitch and stops at the clip's end.</summary>
    public class AudioSource : AudioBehaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop, playOnAwake = true, mute;
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        float t;
        public bool isPlaying { get; private set; }
        public float time { get => t; set => t = Math.Max(0, value); }
        public void Play() { isPlaying = clip != null; }
        /// <summary>
        /// Empty in this stub, so nothing plays and isPlaying stays as it was.
        /// </summary>
        public void PlayOneShot(AudioClip c) { }
        public void Stop() { isPlaying = false; t = 0; }
        public void Pause() => isPlaying = false;
        public void UnPause() => isPlaying = clip != null;

        static AudioSource() { Engine.DeviceTick += Tick; }
        static void Tick()
        {
            foreach (AudioSource a in Engine.Live(typeof(AudioSource)))
            {
                if (!a.isPlaying || !a.enabled) continue;
                a.t += Time.unscaledDeltaTime * a.pitch;
                if (a.t >= a.clip.length) { if (a.loop) a.t -= a.clip.length; else { a.isPlaying = false; a.t = 0; } }
            }
        }
    }

    /// <summary>
    /// Every call here does nothing, and GetStatic always returns the type's default value.
    /// </summary>
    public class AndroidJavaObject { public AndroidJavaObject(string c, params object[] a) { } public void Call(string m, params object[] a) { } public T GetStatic<T>(string f) => default; }
    public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string c) : base(c) { } }

    public sealed class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        internal bool isDoneField;
        public bool allowSceneActivation { get; set; } = true;
        public float progress { get; internal set; }
        public bool isDone => isDoneField;
        /// <summary>
        /// Each read raises progress by 0.3, capped at 0.9. For example, 0 goes to 0.3, then 0.6,
        /// then 0.9, after which the result depends on allowSceneActivation.
        /// </summary>
        internal bool ReadyToLoad { get { if (progress < 0.9f) progress = Math.Min(0.9f, progress + 0.3f); return progress >= 0.9f && allowSceneActivation; } }
        internal void Finish() { progress = 1; isDoneField = true; }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { public AudioMixer audioMixer = new AudioMixer(); }
    /// <summary>Keeps the exposed parameters it is given.</summary>
    public class AudioMixer : Object
    {
        readonly System.Collections.Generic.Dictionary<string, float> values = new System.Collections.Generic.Dictionary<string, float>();
        /// <summary>
        /// Always returns true here, unlike Unity, which returns false for a name that is not an
        /// exposed parameter.
        /// </summary>
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex => Engine.SceneIndex(name);
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
        internal static void Reset() => sceneLoaded = null;
        internal static void Loaded() => sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        public static Scene GetActiveScene() => new Scene { name = Engine.currentScene };
        public static void LoadScene(string name) => LoadSceneAsync(name).progress = 0.9f;
        public static void LoadScene(int index) => LoadSceneAsync(index).progress = 0.9f;
        public static AsyncOperation LoadSceneAsync(int index) => LoadSceneAsync(Engine.scenes[index].Key);
        public static AsyncOperation LoadSceneAsync(string name)
        {
            var op = new AsyncOperation { sceneName = name };
            Engine.pendingLoad = op;
            return op;
        }
    }
}

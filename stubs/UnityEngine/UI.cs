// Stand-ins for UnityEngine.Events, UnityEngine.EventSystems, UnityEngine.UI, UnityEngine.Video and TMPro: events with
// listeners, the EventSystem's selection (ISelectHandler/IMoveHandler), buttons, toggles, sliders, layout fields the
// scripts read, a video clock, and text fields. Only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> calls = new List<Delegate>();
        /// <summary>Listeners bound to objects inside a cloned hierarchy follow the clones, as persistent calls do.</summary>
        internal UnityEventBase CloneFor(Dictionary<Object, Object> map)
        {
            var copy = (UnityEventBase)Activator.CreateInstance(GetType());
            foreach (var d in calls)
                copy.calls.Add(d.Target is Object o && map.TryGetValue(o, out var n) ? Delegate.CreateDelegate(d.GetType(), n, d.Method) : d);
            return copy;
        }
        public int GetPersistentEventCount() => calls.Count;
        /// <summary>A persistent call to a method with no argument, as the editor's event tools add one.</summary>
        public void AddVoidPersistentListener(UnityAction call) => calls.Add(call);
        protected void InvokeVoid(Delegate d) { if (d is UnityAction a) a(); }
        public void RemoveAllListeners() => calls.Clear();
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction a) => calls.Add(a);
        public void RemoveListener(UnityAction a) => calls.Remove(a);
        public void Invoke() { foreach (var d in calls.ToList()) InvokeVoid(d); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> a) => calls.Add(a);
        public void RemoveListener(UnityAction<T0> a) => calls.Remove(a);
        public void Invoke(T0 arg) { foreach (var d in calls.ToList()) if (d is UnityAction<T0> a) a(arg); else InvokeVoid(d); }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
    public interface IMoveHandler : IEventSystemHandler { void OnMove(AxisEventData eventData); }
    public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public enum MoveDirection { Left, Up, Right, Down, None }
    public abstract class AbstractEventData { }
    public class BaseEventData : AbstractEventData
    {
        public BaseEventData(EventSystem es) { }
        public GameObject selectedObject => EventSystem.current?.currentSelectedGameObject;
    }
    public class AxisEventData : BaseEventData
    {
        public AxisEventData(EventSystem es) : base(es) { }
        public MoveDirection moveDir { get; set; }
    }
    public class PointerEventData : BaseEventData { public PointerEventData(EventSystem es) : base(es) { } public Vector2 position, delta; }

    public class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void Start() { }
        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }
        protected virtual void OnCanvasGroupChanged() { }
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
        GameObject selected;
        public GameObject firstSelectedGameObject;
        public bool alreadySelecting { get; private set; }
        public GameObject currentSelectedGameObject => selected ? selected : null;

        protected override void OnEnable() { current = this; }
        protected override void Start() { if (firstSelectedGameObject) SetSelectedGameObject(firstSelectedGameObject); }

        public void SetSelectedGameObject(GameObject go)
        {
            // Unity logs an error when a selection is requested while another is in progress; this
            // stub drops the nested request silently.
            if (alreadySelecting || go == selected) return;
            alreadySelecting = true;
            try
            {
                if (selected) foreach (var h in selected.GetComponents<IDeselectHandler>()) h.OnDeselect(new BaseEventData(this));
                selected = go;
                if (go) foreach (var h in go.GetComponents<ISelectHandler>()) h.OnSelect(new BaseEventData(this));
            }
            finally { alreadySelecting = false; }
        }

        /// <summary>Host: a move (arrow or stick) sent to the selected object's move handlers.</summary>
        public void Move(MoveDirection dir)
        {
            if (selected) foreach (var h in selected.GetComponents<IMoveHandler>()) h.OnMove(new AxisEventData(this) { moveDir = dir });
        }
    }

    public class BaseInputModule : UIBehaviour { }
    public class PointerInputModule : BaseInputModule { }
}

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, ISelectHandler, IMoveHandler
    {
        [SerializeField] bool interactableField = true;
        public bool interactable { get => interactableField; set => interactableField = value; }
        public bool IsInteractable()
        {
            if (!interactableField) return false;
            foreach (var g in GetComponentsInParent<CanvasGroup>()) if (!g.interactable) return false;
            return true;
        }
        public virtual void Select() { if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject); }
        public virtual void OnSelect(BaseEventData eventData) { }
        /// <summary>
        /// Empty here. Unity's Selectable.OnMove moves the selection to the neighbouring selectable
        /// in that direction, so this stub navigates only where a subclass overrides it.
        /// </summary>
        public virtual void OnMove(AxisEventData eventData) { }
    }

    /// <summary>
    /// Unity's Button also handles pointer clicks through IPointerClickHandler. This stub
    /// implements only ISubmitHandler, so onClick fires only through OnSubmit.
    /// </summary>
    public class Button : Selectable, ISubmitHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }
        /// <summary>A click or submit only reaches an active, interactable button.</summary>
        public void OnSubmit(BaseEventData e) { if (isActiveAndEnabled && IsInteractable()) m_OnClick.Invoke(); }
    }

    public class Toggle : Selectable
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        [SerializeField] bool m_IsOn;
        public ToggleEvent onValueChanged = new ToggleEvent();
        public bool isOn { get => m_IsOn; set { if (m_IsOn == value) return; m_IsOn = value; onValueChanged.Invoke(value); } }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        public float minValue = 0, maxValue = 1;
        public bool wholeNumbers;
        [SerializeField] float m_Value;
        public SliderEvent onValueChanged = new SliderEvent();
        public float value
        {
            get => m_Value;
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (wholeNumbers) v = Mathf.RoundToInt(v);
                if (v == m_Value) return;
                m_Value = v; onValueChanged.Invoke(v);
            }
        }
    }

    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public Material material;
        public RectTransform rectTransform => (RectTransform)transform;
        public float crossFadeAlpha = 1;
        /// <summary>
        /// Sets the alpha at once and ignores duration and ignoreTimeScale. Unity fades the
        /// CanvasRenderer's alpha over the duration.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => crossFadeAlpha = alpha;
        public void SetVerticesDirty() { var vh = new VertexHelper(); OnPopulateMesh(vh); }
        protected virtual void OnPopulateMesh(VertexHelper vh) { vh.Clear(); }
    }
    public class MaskableGraphic : Graphic { }
    public class Image : MaskableGraphic { public Sprite sprite; public float fillAmount = 1; }
    public class RawImage : MaskableGraphic { public Texture texture; }
    public class Text : MaskableGraphic { public string text = ""; }

    public class VertexHelper
    {
        public readonly List<UIVertex> vertices = new List<UIVertex>();
        public readonly List<int> indices = new List<int>();
        public void Clear() { vertices.Clear(); indices.Clear(); }
        public void AddVert(UIVertex v) => vertices.Add(v);
        public void AddTriangle(int a, int b, int c) { indices.Add(a); indices.Add(b); indices.Add(c); }
    }

    public class ScrollRect : UIBehaviour
    {
        public bool horizontal = true, vertical = true;
        public RectTransform content;
        public Vector2 velocity { get; set; }
        public Vector2 normalizedPosition { get; set; }
        public float horizontalNormalizedPosition { get => normalizedPosition.x; set => normalizedPosition = new Vector2(value, normalizedPosition.y); }
        public float verticalNormalizedPosition { get => normalizedPosition.y; set => normalizedPosition = new Vector2(normalizedPosition.x, value); }
    }

    public class LayoutGroup : UIBehaviour { public RectOffset padding = new RectOffset(); }
    public class HorizontalLayoutGroup : LayoutGroup { }
    public class VerticalLayoutGroup : LayoutGroup { }
    public class GridLayoutGroup : LayoutGroup
    {
        public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }
        public Vector2 cellSize = new Vector2(100, 100), spacing;
        public Constraint constraint;
        public int constraintCount = 2;
    }
    /// <summary>
    /// Does nothing in this stub; Unity queues the rect's layout for rebuilding.
    /// </summary>
    public static class LayoutRebuilder { public static void MarkLayoutForRebuild(RectTransform rect) { } }
}

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position; public Color32 color;
        public static UIVertex simpleVert => new UIVertex();
    }

    /// <summary>Every object's transform is a RectTransform in the stand-in, so UI and scene objects share one kind.</summary>
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object { [Newtonsoft.Json.JsonProperty("length")] internal double length_ = 10; [Newtonsoft.Json.JsonIgnore] public double length => length_; }
    /// <summary>Plays a clip for its length (scaled by nothing: video runs in real time), then raises loopPointReached.</summary>
    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public VideoClip clip;
        public event EventHandler loopPointReached, started;
        public bool isPlaying { get; private set; }
        public double time { get; set; }
        public void Play() { if (clip == null) return; isPlaying = true; time = 0; started?.Invoke(this); }
        public void Stop() { isPlaying = false; time = 0; }
        /// <summary>
        /// Empty here; Unity routes the given audio track to the source.
        /// </summary>
        public void SetTargetAudioSource(ushort track, AudioSource source) { }
        static VideoPlayer() { Engine.DeviceTick += Tick; }
        static void Tick()
        {
            foreach (VideoPlayer v in Engine.Live(typeof(VideoPlayer)))
                if (v.isPlaying && v.enabled && (v.time += Time.unscaledDeltaTime) >= v.clip.length) { v.isPlaying = false; v.loopPointReached?.Invoke(v); }
        }
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.UI.MaskableGraphic
    {
        public string text = "";
        public float alpha { get => color.a; set => color.a = value; }
    }
    public class TextMeshProUGUI : TMP_Text { }
    public class TextMeshPro : TMP_Text { }
}

// Stand-in for the LeanTween tweening library: real interpolation (linear) advanced once a frame by the engine
// stand-in, in scaled or unscaled time, with update/complete callbacks, ping-pong loops and cancel by object.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LTDescr
{
    internal GameObject target;
    internal float from, to, duration, elapsed;
    internal Action<float> apply;
    internal bool ignoreTimeScale, completeOnRepeat, done;
    internal int loops;   // 0 none, -1 forever, n pings and pongs left
    internal bool backwards;
    Action onComplete; Action<object> onCompleteParam; object completeParam;
    Action<float> onUpdate; Action<Color> onUpdateColor; internal Func<float, Color> color;

    public LTDescr setIgnoreTimeScale(bool v) { ignoreTimeScale = v; return this; }
    public LTDescr setLoopPingPong(int n) { loops = n <= 0 ? -1 : n * 2; return this; }
    public LTDescr setOnComplete(Action a) { onComplete = a; return this; }
    public LTDescr setOnComplete(Action<object> a, object p) { onCompleteParam = a; completeParam = p; return this; }
    public LTDescr setOnCompleteOnRepeat(bool v) { completeOnRepeat = v; return this; }
    public LTDescr setOnUpdate(Action<float> a) { onUpdate = a; return this; }
    public LTDescr setOnUpdateColor(Action<Color> a) { onUpdateColor = a; return this; }
    public LTDescr setDelay(float d) { elapsed = -d; return this; }

    internal void Tick(float dt)
    {
        elapsed += dt;
        if (elapsed < 0) return;
        float p = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
        // The value always moves linearly between from and to in this stub, which has no setEase;
        // LeanTween itself shapes this progress with the ease curve chosen by setEase.
        float v = from + (to - from) * (backwards ? 1 - p : p);
        apply?.Invoke(v);
        onUpdate?.Invoke(v);
        if (color != null) onUpdateColor?.Invoke(color(backwards ? 1 - p : p));
        if (p < 1) return;
        if (loops != 0)
        {
            if (loops > 0) loops--;
            backwards = !backwards; elapsed = 0;
            if (completeOnRepeat) Complete();
            if (loops != 0) return;
        }
        done = true;
        if (!completeOnRepeat || loops == 0) Complete();
    }
    void Complete() { onComplete?.Invoke(); onCompleteParam?.Invoke(completeParam); }
}

public class LeanTween : MonoBehaviour
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static LeanTween() { Engine.LateTick += Tick; }
    static void Tick()
    {
        foreach (var t in tweens.ToList())
        {
            if (t.done || (t.target != null && !t.target)) { tweens.Remove(t); continue; }
            t.Tick(t.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime);
            if (t.done) tweens.Remove(t);
        }
    }
    internal static void Reset() => tweens.Clear();

    static LTDescr Add(GameObject target, float from, float to, float time, Action<float> apply)
    {
        var d = new LTDescr { target = target, from = from, to = to, duration = time, apply = apply };
        tweens.Add(d);
        return d;
    }

    public static LTDescr alphaCanvas(CanvasGroup group, float to, float time) => Add(group.gameObject, group.alpha, to, time, v => group.alpha = v);
    public static LTDescr move(GameObject go, Vector3 to, float time)
    {
        Vector3 from = go.transform.position;
        return Add(go, 0, 1, time, p => go.transform.position = from + (to - from) * p);
    }
    public static LTDescr scale(GameObject go, Vector3 to, float time)
    {
        Vector3 from = go.transform.localScale;
        return Add(go, 0, 1, time, p => go.transform.localScale = from + (to - from) * p);
    }
    public static LTDescr value(float from, float to, float time) => Add(null, from, to, time, null);
    public static LTDescr value(GameObject go, float from, float to, float time) => Add(go, from, to, time, null);
    public static LTDescr value(GameObject go, Color from, Color to, float time)
    {
        var d = Add(go, 0, 1, time, null);
        d.color = p => Color.Lerp(from, to, p);
        return d;
    }
    public static void cancel(GameObject go) => tweens.RemoveAll(t => t.target == go);
    public static bool isTweening(GameObject go) => tweens.Any(t => t.target == go);
}

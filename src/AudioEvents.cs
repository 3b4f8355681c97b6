using System;
using UnityEngine;

/// <summary>
/// Named curves over song time ("Speed", "ControlSpeed", "CameraZoom", ...), read at a time or at the
/// sibling AudioSource's current time.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioEvents : MonoBehaviour
{
    public string[] curveNames;
    public AnimationCurve[] curves;

    public float GetValueAtTime(int curveIndex, float time)
    {
        return curves[curveIndex].Evaluate(time);
    }

    /// <summary>
    /// An unknown curve name reads as 0.
    /// </summary>
    public float GetValueAtTime(string curve, float time)
    {
        int idx = Array.IndexOf(curveNames, curve);
        return idx < 0 ? 0f : GetValueAtTime(idx, time);
    }

    public float GetCurrentValue(string curve)
    {
        return GetValueAtTime(curve, GetComponent<AudioSource>().time);
    }
}

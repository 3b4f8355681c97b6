// The host's helpers for building scene objects in code, as a scene file would lay them out.
using System;
using System.IO;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Build
{
    /// <summary>
    /// Makes a named GameObject. When a parent is given, it is attached with worldPositionStays
    /// false, so any position set afterwards is local to that parent. Passing active false still
    /// returns the object, and callers go on adding components to it while it is inactive.
    /// </summary>
    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each call makes a new GameObject that holds only this one component. Callers that need
    /// several components on one object use Obj and AddComponent instead.
    /// </summary>
    public static T Add<T>(string name, Transform parent = null) where T : Component => Obj(name, parent).AddComponent<T>();

    public static TextMeshProUGUI Text(string name, Transform parent, string text = "")
    {
        var t = Add<TextMeshProUGUI>(name, parent);
        t.text = text;
        return t;
    }

    public static TranslateText Translated(string name, Transform parent, string key)
    {
        var t = Add<TranslateText>(name, parent);
        t.key = key;
        return t;
    }

    /// <summary>
    /// The Image gives the button a graphic that can receive clicks. A key adds a translated child
    /// named after the button plus "Label". A null onClick leaves the listener list empty, so
    /// callers can bind a handler later.
    /// </summary>
    public static Button Button(string name, Transform parent, UnityAction onClick, string key = null)
    {
        var go = Obj(name, parent);
        go.AddComponent<Image>();
        var b = go.AddComponent<Button>();
        if (onClick != null) b.onClick.AddListener(onClick);
        go.AddComponent<ButtonClick>();
        if (key != null) Translated(name + "Label", go.transform, key);
        return b;
    }

    public static CanvasGroup Group(GameObject go, float alpha = 1, bool interactable = true)
    {
        var g = go.AddComponent<CanvasGroup>();
        g.alpha = alpha;
        g.interactable = interactable;
        // Raycast blocking follows interactable. A group made non-interactive therefore also lets
        // clicks pass through to whatever lies beneath it.
        g.blocksRaycasts = interactable;
        return g;
    }

    public static T Screen<T>(string name, Transform parent) where T : UIScreen
    {
        var go = Obj(name, parent);
        // The CanvasGroup is made before the screen component and then handed to it, so every
        // screen built here starts at full alpha and interactable.
        var group = Group(go);
        var s = go.AddComponent<T>();
        s.canvasGroup = group;
        return s;
    }

    public static GameObject[] Markers(string name, Transform parent, int count)
    {
        var list = new GameObject[count];
        // Names count from one: name "Skull" with count 5 gives Skull1 to Skull5. A count of 0
        // gives an empty array.
        for (int i = 0; i < count; i++) list[i] = Obj(name + (i + 1), parent);
        return list;
    }

    /// <summary>A component's fields from a JSON file under Resources, as a scene would hold them.</summary>
    public static T Data<T>(T component, string file) where T : Component
    {
        // PopulateObject writes only the fields named in the JSON onto the existing component.
        // Every other field keeps the value it had after AddComponent.
        JsonConvert.PopulateObject(File.ReadAllText(Path.Combine(Resources.root, file + ".json")), component);
        return component;
    }

    public static AnimationCurve Curve(params float[] timeValue)
    {
        // Values are read as time, value pairs. Curve(0, 1, 60, 1.2f) gives two keys, (0, 1) and
        // (60, 1.2). A trailing odd value is dropped by the integer halving, and no arguments give
        // a curve with no keys.
        var keys = new Keyframe[timeValue.Length / 2];
        for (int i = 0; i < keys.Length; i++) keys[i] = new Keyframe(timeValue[2 * i], timeValue[2 * i + 1]);
        return new AnimationCurve(keys);
    }
}

// The host: registers the scenes, starts at Menu2D and runs the game from commands on standard input, one a line.
// It stands in for the engine's player; see README.md for the command list.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Rewired;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    public static void RegisterScenes()
    {
        Engine.RegisterScene("Menu2D", Menu.Build2D);
        foreach (var level in Resources.Load<LevelDB>("LevelDB").levels)
        {
            string scene = level.sceneName;
            // The lambda captures this iteration's copy, so each registered builder loads its own
            // level name.
            Engine.RegisterScene(scene, () => Level.Build(scene));
        }
        Engine.RegisterScene("Credits", Menu.Credits);
    }

    public static int Main(string[] args)
    {
        string data = Environment.GetEnvironmentVariable("GAME_DATA");
        // A --data argument overrides the GAME_DATA variable, and when several are given the last
        // one wins.
        for (int i = 0; i + 1 < args.Length; i++) if (args[i] == "--data") data = args[i + 1];
        if (data != null) Application.persistentDataPath = data;
        RegisterScenes();
        SceneManager.LoadScene(args.Contains("--scene") ? args[Array.IndexOf(args, "--scene") + 1] : "Menu2D");
        Engine.Frames(3);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            if (line == "quit") break;
            // A failing command only prints its message, and the loop goes on with the next line.
            try { Run(line); }
            catch (Exception e) { Console.WriteLine("host: " + e.Message); }
        }
        return 0;
    }

    /// <summary>One command: input, a contact, time passing, or a look at the screen.</summary>
    public static void Run(string line)
    {
        // Splits off only the first word, so the argument keeps its spaces: "slide Music Volume
        // 0.5" gives "slide" and "Music Volume 0.5".
        var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1] : "";
        var player = ReInput.players.GetPlayer(0);
        switch (words[0])
        {
            case "press": player.Press(arg, false); Engine.Step(); break;
            case "hold": player.Press(arg, true); Engine.Step(); break;
            case "release": player.Release(arg); Engine.Step(); break;
            case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg)); Engine.Step(); break;
            case "click":
                // A toggle takes precedence over a button of the same name. A non-interactable
                // toggle is left as it is, but the frame still steps.
                if (Find<Toggle>(arg) is Toggle toggle) { if (toggle.IsInteractable()) toggle.isOn = !toggle.isOn; Engine.Step(); break; }
                var button = Find<Button>(arg) ?? throw new ArgumentException("no active button " + arg);
                button.OnSubmit(null); Engine.Step(); break;
            case "select": EventSystem.current.SetSelectedGameObject(FindObject(arg) ?? throw new ArgumentException("no object " + arg)); Engine.Step(); break;
            // Any word other than left, right or up moves down.
            case "move": EventSystem.current.Move(arg == "left" ? MoveDirection.Left : arg == "right" ? MoveDirection.Right : arg == "up" ? MoveDirection.Up : MoveDirection.Down); Engine.Step(); break;
            case "slide":
                // Cuts at the last space, so the slider name may hold spaces: "Music Volume 0.75"
                // gives name "Music Volume" and value 0.75.
                int cut = arg.LastIndexOf(' ');
                Find<Slider>(arg.Substring(0, cut)).value = float.Parse(arg.Substring(cut + 1), CultureInfo.InvariantCulture); Engine.Step(); break;
            case "enter": Contact(arg, "OnTriggerEnter2D"); break;
            case "exit": Contact(arg, "OnTriggerExit2D"); break;
            case "hit": Contact(arg, "OnCollisionEnter2D"); break;
            // Seconds, parsed with the invariant culture, so "1.5" is read the same on any locale.
            case "wait": Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
            case "show": Console.Write(Show()); break;
            default: throw new ArgumentException("unknown command " + words[0]);
        }
    }

    static void Contact(string name, string message)
    {
        // Contacts are always between the object tagged Player and the named object; the other's
        // Collider2D is what children receive.
        var player = GameObject.FindWithTag("Player") ?? throw new ArgumentException("no player here");
        var other = FindObject(name) ?? throw new ArgumentException("no object " + name);
        Engine.Contact(player, other, message);
        // The player's child trigger colliders (its UnderWater) hear trigger contacts on their own objects too.
        if (message.StartsWith("OnTrigger"))
            foreach (var c in player.GetComponentsInChildren<Collider2D>()) if (c.gameObject != player) c.gameObject.SendMessage(message, other.GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
        Engine.Step();
    }

    /// <summary>NAME, or NAME:K for the K-th (from 1) of several active objects with that name.</summary>
    static GameObject FindObject(string spec)
    {
        var parts = spec.Split(':');
        // "Coin:3" gives k 3, so two matches are skipped and the third is returned. No match, or
        // too few, gives null.
        int k = parts.Length > 1 ? int.Parse(parts[1]) : 1;
        return Object.FindObjectsOfType<GameObject>().Where(g => g.name == parts[0]).Skip(k - 1).FirstOrDefault();
    }

    /// <summary>
    /// Null when the object is missing or lacks the component, so callers must check or throw.
    /// </summary>
    static T Find<T>(string spec) where T : Component => FindObject(spec)?.GetComponent<T>();

    /// <summary>The plain renderer: the scene, the game state and each visible object's texts and values.</summary>
    public static string Show()
    {
        var sb = new System.Text.StringBuilder();
        // timeScale is appended only when it differs from 1, to keep normal frames short.
        sb.AppendLine("scene: " + SceneManager.GetActiveScene().name + "  state: " + Game.state + "  time: " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + (Time.timeScale == 1 ? "" : "  timeScale: " + Time.timeScale));
        if (EventSystem.current != null && EventSystem.current.currentSelectedGameObject != null) sb.AppendLine("selected: " + EventSystem.current.currentSelectedGameObject.name);
        var odium = OdiumBase.Instance;
        if (odium != null) sb.AppendLine("player: x=" + odium.transform.position.x.ToString("0.0", CultureInfo.InvariantCulture) + " y=" + odium.transform.position.y.ToString("0.0", CultureInfo.InvariantCulture)
            + (ScoreManager.Instance != null ? "  score=" + ScoreManager.Instance.Score.ToString("0") + " coins=" + ScoreManager.Instance.CollectedCoins + " secrets=" + ScoreManager.Instance.CollectedSecrets : "")
            + (MusicSource.Instance != null ? "  music=" + MusicSource.Instance.audioSource.time.ToString("0.00", CultureInfo.InvariantCulture) : ""));
        // Starts from parentless objects only; Draw walks each hierarchy from there.
        foreach (var root in Object.FindObjectsOfType<GameObject>().Where(g => g.transform.parent == null)) Draw(root.transform, 0, sb);
        return sb.ToString();
    }

    static void Draw(Transform t, int depth, System.Text.StringBuilder sb)
    {
        // An inactive object or a nearly invisible CanvasGroup hides its whole subtree, since the
        // children are never visited.
        if (!t.gameObject.activeSelf) return;
        var group = t.GetComponent<CanvasGroup>();
        if (group != null && group.alpha < 0.05f) return;
        var parts = new List<string>();
        var text = t.GetComponent<TMP_Text>();
        if (text != null && text.text.Length > 0) parts.Add("\"" + text.text + "\"");
        if (t.GetComponent<TextMesh>() is TextMesh tm && tm.text.Length > 0) parts.Add("\"" + tm.text + "\"");
        if (t.GetComponent<Button>() is Button b) parts.Add(b.IsInteractable() ? "[button]" : "[button, off]");
        if (t.GetComponent<Toggle>() is Toggle tg) parts.Add(tg.isOn ? "[x]" : "[ ]");
        if (t.GetComponent<Slider>() is Slider sl) parts.Add("[" + sl.value.ToString("0.00", CultureInfo.InvariantCulture) + "]");
        // A childless object whose only component is its Transform, inside a CanvasGroup, is
        // printed as a bare "*" marker.
        if (t.childCount == 0 && t.GetComponents<Component>().Length == 1 && t.GetComponentInParent<CanvasGroup>() != null) parts.Add("*");
        bool screen = t.GetComponent<UIScreen>() != null || t.GetComponent<GameScreenBase>() != null || t.GetComponent<OptionsScreen>() != null || t.GetComponent<NotificationView>() != null;
        if (screen) parts.Insert(0, "<" + t.name + ">");
        else if (parts.Count > 0 || group != null) parts.Insert(0, t.name + ":");
        if (parts.Count > 0) sb.Append(new string(' ', depth * 2)).AppendLine(string.Join(" ", parts));
        // Indentation grows only under printed lines, so an unprinted container's children stay at
        // its depth rather than leaving a blank step.
        for (int i = 0; i < t.childCount; i++) Draw(t.GetChild(i), parts.Count > 0 ? depth + 1 : depth, sb);
    }
}

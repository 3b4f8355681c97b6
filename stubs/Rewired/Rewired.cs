// Stand-in for the Rewired input library: players whose buttons are states the host sets (by action id or name),
// the last active controller, and the UI input module's button names. Only the members the game's scripts call.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Rewired
{
    public enum ControllerType { Keyboard = 0, Mouse = 1, Joystick = 2, Custom = 20 }
    public class Controller { public ControllerType type { get; internal set; } }
    public delegate void ActiveControllerChangedDelegate(Controller controller);

    [AttributeUsage(AttributeTargets.Field)]
    public class ActionIdPropertyAttribute : PropertyAttribute { public ActionIdPropertyAttribute(Type t) { } }

    public class Player
    {
        readonly HashSet<string> held = new HashSet<string>();
        readonly Dictionary<string, int> downAt = new Dictionary<string, int>();
        public int id { get; internal set; }
        public bool GetButton(int action) => GetButton(action.ToString());
        public bool GetButton(string action) => held.Contains(action) || GetButtonDown(action);
        public bool GetButtonDown(int action) => GetButtonDown(action.ToString());
        public bool GetButtonDown(string action) => action != null && downAt.TryGetValue(action, out int f) && f == Time.frameCount;
        /// <summary>Host: the button goes down in the coming frame; held keeps it down until released.</summary>
        public void Press(string action, bool hold) { downAt[action] = Time.frameCount; if (hold) held.Add(action); }
        public void Release(string action) => held.Remove(action);
    }

    public static class ReInput
    {
        public static bool isReady => true;
        public static PlayerHelper players { get; private set; } = new PlayerHelper();
        public static ControllerHelper controllers { get; private set; } = new ControllerHelper();
        internal static void Reset() { players = new PlayerHelper(); controllers = new ControllerHelper(); }

        public class PlayerHelper
        {
            readonly List<Player> all = new List<Player> { new Player { id = 0 } };
            public IList<Player> AllPlayers => all;
            public Player GetPlayer(int id) { while (all.Count <= id) all.Add(new Player { id = all.Count }); return all[id]; }
        }

        public class ControllerHelper
        {
            Controller last = new Controller { type = ControllerType.Keyboard };
            event ActiveControllerChangedDelegate changed;
            public void AddLastActiveControllerChangedDelegate(ActiveControllerChangedDelegate d) => changed += d;
            public void RemoveLastActiveControllerChangedDelegate(ActiveControllerChangedDelegate d) => changed -= d;
            public Controller GetLastActiveController() => last;
            /// <summary>Host: the player switched to another kind of controller.</summary>
            public void SetLastActive(ControllerType t) { last = new Controller { type = t }; changed?.Invoke(last); }
        }
    }
}

namespace Rewired.Integration.UnityUI
{
    public class RewiredStandaloneInputModule : UnityEngine.EventSystems.PointerInputModule
    {
        public string submitButton = "UISubmit";
        public string cancelButton = "UICancel";
    }
}

// Stand-in for the CloudOnce.Internal types the project's CloudOnce folder builds on: values and currencies kept in
// a local in-memory store (no cloud), and the achievement handle.
using System;
using System.Collections.Generic;

namespace CloudOnce.Internal
{
    public enum PersistenceType { Latest, Highest, Lowest }

    public static class DataManager
    {
        static readonly Dictionary<string, object> store = new Dictionary<string, object>();
        public static bool GetBool(string key, bool def) => store.TryGetValue(key, out var v) ? (bool)v : def;
        public static void SetBool(string key, bool value) => store[key] = value;
        public static float GetFloat(string key, float def) => store.TryGetValue(key, out var v) ? (float)v : def;
        public static void SetFloat(string key, float value) => store[key] = value;
    }

    public class PersistentValue<T>
    {
        readonly Func<string, T, T> getter; readonly Action<string, T> setter;
        public string Key { get; }
        public PersistenceType PersistenceType { get; }
        public T DefaultValue { get; }
        protected PersistentValue(string key, PersistenceType type, T value, T defaultValue, Func<string, T, T> getter, Action<string, T> setter)
        {
            Key = key; PersistenceType = type; DefaultValue = defaultValue; this.getter = getter; this.setter = setter;
            setter(key, value);
        }
        public T Value { get => getter(Key, DefaultValue); set => setter(Key, value); }
        public void Reset() => setter(Key, DefaultValue);
    }

    public class PersistentCurrency
    {
        public string Key { get; }
        public float DefaultValue { get; }
        public bool AllowNegative { get; }
        protected PersistentCurrency(string key, float defaultValue, bool allowNegative) { Key = key; DefaultValue = defaultValue; AllowNegative = allowNegative; }
        public float Value
        {
            get => DataManager.GetFloat(Key, DefaultValue);
            set => DataManager.SetFloat(Key, AllowNegative ? value : Math.Max(0, value));
        }
    }

    public class UnifiedAchievement
    {
        public string ID { get; }
        public bool IsUnlocked { get; private set; }
        /// <summary>
        /// platformId is dropped, and Unlock only sets a local flag, whereas CloudOnce hands the
        /// achievement to the platform's game service.
        /// </summary>
        public UnifiedAchievement(string internalId, string platformId) { ID = internalId; }
        public void Unlock() => IsUnlocked = true;
    }
}

// Stand-in for the Facepunch.Steamworks client: achievements, stats and leaderboard scores are recorded in memory
// (a leaderboard becomes valid after a client Update), and remote storage keeps strings. No Steam is reached.
using System;
using System.Collections.Generic;
using System.Text;

namespace Facepunch.Steamworks.Callbacks
{
    public enum Result { OK = 1, Fail = 2 }
    public delegate void FailureCallback(Result reason);
}

namespace Facepunch.Steamworks
{
    using Callbacks;

    public class Client : IDisposable
    {
        public enum LeaderboardSortMethod { None, Ascending, Descending }
        public enum LeaderboardDisplayType { None, Numeric, TimeSeconds, TimeMilliSeconds }

        public uint AppId { get; }
        public Achievements Achievements { get; } = new Achievements();
        public Stats Stats { get; } = new Stats();
        public RemoteStorage RemoteStorage { get; } = new RemoteStorage();
        public readonly Dictionary<string, Leaderboard> Leaderboards = new Dictionary<string, Leaderboard>();
        /// <summary>
        /// Always true here, whereas the Facepunch client is invalid when it could not connect to a
        /// running Steam.
        /// </summary>
        public bool IsValid => true;

        public Client(uint appId) { AppId = appId; }
        public Leaderboard GetLeaderboard(string name, LeaderboardSortMethod sort, LeaderboardDisplayType display)
        {
            if (!Leaderboards.TryGetValue(name, out var lb)) Leaderboards[name] = lb = new Leaderboard(name);
            return lb;
        }
        /// <summary>Runs callbacks: boards asked for become valid.</summary>
        public void Update() { foreach (var lb in Leaderboards.Values) lb.IsValid = true; }
        public void Dispose() { }
    }

    public class Achievements
    {
        public readonly HashSet<string> Unlocked = new HashSet<string>();
        public bool Trigger(string id, bool apply = true) => Unlocked.Add(id);
    }

    public class Stats
    {
        public readonly Dictionary<string, double> Values = new Dictionary<string, double>();
        public bool Set(string name, int value, bool store = true) { Values[name] = value; return true; }
        public bool Set(string name, float value, bool store = true) { Values[name] = value; return true; }
    }

    public class RemoteStorage
    {
        public readonly Dictionary<string, string> Files = new Dictionary<string, string>();
        public string ReadString(string name, Encoding encoding = null) => Files.TryGetValue(name, out var s) ? s : null;
        public bool WriteString(string name, string text, Encoding encoding = null) { Files[name] = text; return true; }
    }

    public class Leaderboard
    {
        public struct AddScoreResult { public int Score; public bool ScoreChanged; }
        public delegate void AddScoreCallback(AddScoreResult result);
        public string Name { get; }
        public bool IsValid { get; internal set; }
        public readonly List<int> Scores = new List<int>();
        internal Leaderboard(string name) { Name = name; }
        public bool AddScore(bool onlyIfBeatsOldScore, int score, int[] subscores = null, AddScoreCallback onSuccess = null, FailureCallback onFailure = null)
        {
            if (!IsValid) { onFailure?.Invoke(Result.Fail); return false; }
            // Here a score beats the old one only by being higher than the last score kept,
            // whatever sort method the board was asked with, and subscores are ignored. On Steam,
            // a board sorted ascending keeps the lower score as the best.
            int best = Scores.Count > 0 ? Scores[Scores.Count - 1] : int.MinValue;
            bool changed = !onlyIfBeatsOldScore || score > best;
            if (changed) Scores.Add(score);
            onSuccess?.Invoke(new AddScoreResult { Score = score, ScoreChanged = changed });
            return true;
        }
    }
}

/*
 * Keeps the running level's score, coin count and found secrets. AddCoinScore raises them. OnReset
 * reloads them from the player's checkpoint copies when checkPoint is set, and otherwise clears
 * them. Start needs GameInitializator.Instance to size the secrets array.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The current run's score, coins and secrets; a restart brings back the checkpoint's values, or zero.
/// </summary>
public class ScoreManager : Resettable
{
    public static ScoreManager Instance { get; private set; }

    public float Score { get; set; }
    public bool checkPoint;
    public int CollectedCoins { get; private set; }
    public bool[] Secrets;
    /// <summary>
    /// Counts the true entries, so finding the same secret twice counts once; it is zero before
    /// Start has created the array.
    /// </summary>
    public int CollectedSecrets { get { return Secrets == null ? 0 : Secrets.Count(x => x); } }

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Secrets = new bool[GameInitializator.Instance.levelData.numSecrets];
    }

    public void AddCoinScore(float score)
    {
        Score += score;
        CollectedCoins++;
    }

    public override void OnReset()
    {
        var odium = OdiumBase.Instance;
        Score = checkPoint ? odium.checkpointScore : 0;
        CollectedCoins = checkPoint ? odium.checkpointCoins : 0;
        // Cloned so that secrets found after the restart do not also mark the player's checkpoint
        // array.
        Secrets = checkPoint ? (bool[])odium.checkpointSecrets.Clone() : new bool[GameInitializator.Instance.levelData.numSecrets];
    }
}

/*
 * Describes one level for inspector editing: scene, music and credits, collectible counts, score
 * threshold, difficulty, boss and nightmare flags, color, achievements and sprites.
 */
using UnityEngine;

[System.Serializable]
public class LevelData
{
    public string sceneName;
    public AudioClip music;
    public string musicArtist;
    public string musicTitle;
    [TextArea]
    public string description;

    public int numSecrets;
    public int numCoins;
    public int scoreTreshold;
    public int difficulty;
    public bool isBoss;
    public bool hideNightmare;
    public PredefinedColor bgColor;
    public string[] levelAchievements;
    public NonPreloadAssetSprite levelSprite;
    public NonPreloadAssetSprite nightmareLevelSprite;
}

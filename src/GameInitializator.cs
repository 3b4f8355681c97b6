using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// One per level scene: looks up the level's data and its save record before any Start runs.
/// </summary>
public class GameInitializator : MonoBehaviour
{
    public static GameInitializator Instance { get; private set; }

    public LevelData levelData;
    public SaveLevelData levelSave;

    void Awake()
    {
        Instance = this;
        string scene = SceneManager.GetActiveScene().name;
        levelData = DataProvider.Instance.levelDb.GetLevelData(scene);
        // The same record OdiumBase updates, so saved secrets are seen by Secret.OnReset.
        levelSave = DataProvider.Instance.playerDb.saveGame.GetLevelData(scene, true);
    }
}

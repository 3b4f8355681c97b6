using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The player's save, kept as JSON under the persistent data path and loaded on start.
/// </summary>
public class PlayerDB : MonoBehaviour
{
    public SaveGame saveGame;

    static string SavePath { get { return Serialization.PersistentLocationFile("save.json"); } }

    void Awake()
    {
        saveGame = File.Exists(SavePath) ? JsonConvert.DeserializeObject<SaveGame>(File.ReadAllText(SavePath)) : new SaveGame();
    }

    public void UpdateSave()
    {
        File.WriteAllText(SavePath, JsonConvert.SerializeObject(saveGame));
    }

    public void ClearSave()
    {
        saveGame = new SaveGame();
        UpdateSave();
    }
}

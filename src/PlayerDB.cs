using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;

/// <summary>
/// The player's save, kept as JSON under the persistent data path and loaded on start.
/// </summary>
public class PlayerDB : MonoBehaviour
{
    public SaveGame saveGame;

    static string SavePath { get { return Serialization.PersistentLocationFile("save.json"); } }

    /// <summary>
    /// Only the save's fields are written; its totals are worked out again when read.
    /// </summary>
    static readonly JsonSerializerSettings fieldsOnly = new JsonSerializerSettings { ContractResolver = new DefaultContractResolver { IgnoreSerializableAttribute = false } };

    void Awake()
    {
        saveGame = File.Exists(SavePath) ? JsonConvert.DeserializeObject<SaveGame>(File.ReadAllText(SavePath), fieldsOnly) : new SaveGame();
    }

    public void UpdateSave()
    {
        File.WriteAllText(SavePath, JsonConvert.SerializeObject(saveGame, fieldsOnly));
    }

    public void ClearSave()
    {
        saveGame = new SaveGame();
        UpdateSave();
    }
}

using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh engine with the host's scenes and an empty save folder, for each test.</summary>
public abstract class HostTest : IDisposable
{
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected HostTest()
    {
        Engine.Reset();
        GameSettingsInit.settings = null; // a fresh start has loaded no game settings yet
        Application.persistentDataPath = dataPath;
        Program.RegisterScenes();
    }

    /// <summary>Loads a scene as the game does and runs its first frames.</summary>
    protected void Load(string scene)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
        Engine.Frames(3);
    }

    /// <summary>Runs a host command, as typed on the host's standard input.</summary>
    protected static void Do(params string[] commands)
    {
        foreach (var c in commands) Program.Run(c);
    }

    protected static T Find<T>(string name) where T : Component =>
        UnityEngine.Object.FindObjectsOfType<GameObject>().First(g => g.name == name).GetComponent<T>();

    protected static DataProvider Data => DataProvider.Instance;

    public void Dispose()
    {
        Engine.Reset();
        try { Directory.Delete(dataPath, true); } catch (IOException) { }
    }
}

using Facepunch.Steamworks;
using UnityEngine;

/// <summary>
/// Kept across scenes: owns the Steam client, pumps its callbacks every frame and closes it on quit.
/// </summary>
public class SteamProvider : MonoBehaviour
{
    public static SteamProvider Instance { get; private set; }

    public uint appId;

    public Client Client { get; private set; }

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        Client = new Client(appId);
    }

    void Update()
    {
        Client.Update();
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Client.Dispose();
        }
    }
}

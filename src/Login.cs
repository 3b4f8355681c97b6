/*
 * Links Steam remote storage with the player profile: Start reads the CloudSave string, and the
 * connection handlers wrap the current save game in ProfileData or log a disconnect.
 */
using UnityEngine;
using Facepunch.Steamworks;

public class Login : MonoBehaviour
{
    void Start()
    {     
        PCPlayerConnected();  
    }
    void Update()
    {
    }

    void PCPlayerConnected()
    {
        SteamProvider.Instance.Client.RemoteStorage.ReadString("CloudSave");
    }

    void OnPlayerConnected()
    {
        ProfileData response = new ProfileData() { SaveGame = DataProvider.Instance.playerDb.saveGame };
    }

    void OnPlayerDisconnected()
    {
        Debug.Log("Player Disconnected");
    }
}

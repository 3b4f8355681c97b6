/*
 * Plain profile record holding a player id, a name and a save game.
 */
using Facepunch.Steamworks;

public class ProfileData
{
    public string PlayerId;
    public string Name;
    public SaveGame SaveGame;
}

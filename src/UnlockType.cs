/// <summary>
/// What finishing a level unlocked.
/// </summary>
public enum UnlockType
{
    Skin,
    Nightmare
}

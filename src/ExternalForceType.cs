/// <summary>
/// The kind of force pushing the player.
/// </summary>
public enum ExternalForceType
{
    Water
}

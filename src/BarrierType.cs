/// <summary>
/// What a barrier does to the player.
/// </summary>
public enum BarrierType
{
    SLOW,
    DIRECTION,
    ILLUSION,
    SITUATIONAL
}

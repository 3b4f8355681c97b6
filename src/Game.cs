/// <summary>
/// The global phase of the level being played.
/// </summary>
public static class Game
{
    public enum State { Waiting, Spawning, Playing, Paused, Dead, EndGame, Restarting, ScoreScreen }

    public static State state;
}

/// <summary>
/// The score shown while playing.
/// </summary>
public class ScoreGameScreen : GameScreenBase
{
}

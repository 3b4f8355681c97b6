/// <summary>
/// The effects mode a scene asks for.
/// </summary>
public enum FXMode
{
}

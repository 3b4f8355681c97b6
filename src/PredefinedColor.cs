/// <summary>
/// A named colour scheme; ColorDB keys are its name plus a suffix.
/// </summary>
public enum PredefinedColor
{
    Sad,
    Nightmare,
    Blue
}

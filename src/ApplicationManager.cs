/// <summary>
/// Application-wide settings chosen by the scene.
/// </summary>
public static class ApplicationManager
{
    public static FXMode fxMode;
}

/// <summary>
/// The player's options; resolution is an index into Screen.resolutions and antialiasing an index
/// into the options screen's list (0 is off).
/// </summary>
[System.Serializable]
public class Settings
{
    public bool shafts = true;
    public bool dof = true;
    public bool fullscreen = true;
    public bool vsync = true;
    public int antialiasing;
    public int resolution;
    public string language = "en-US";
    public float musicVolume = 1f;
    public float sfxVolume = 1f;

    public Settings ShallowCopy()
    {
        return (Settings)MemberwiseClone();
    }
}

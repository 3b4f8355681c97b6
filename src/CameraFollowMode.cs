/// <summary>
/// How the camera follows its target.
/// </summary>
public enum CameraFollowMode
{
    PARENTED,
    DETACHED,
    DIRECT
}

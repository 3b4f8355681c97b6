/// <summary>
/// Rewired action ids.
/// </summary>
public static class RewiredConsts
{
    /// <summary>
    /// Player.GetButton(int) looks these ids up as decimal text, so Steer reads the button named
    /// "4".
    /// </summary>
    public static class Action
    {
        public const int Steer = 4;
        public const int Customize = 7;
        public const int Back = 8;
        public const int Pause = 9;
    }
}

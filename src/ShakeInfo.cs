/// <summary>
/// Holds one shake's amount, duration and start time.
/// </summary>
public class ShakeInfo {
    public float amount;
    public float duration;
    public float startTime;
}

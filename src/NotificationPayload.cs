/// <summary>
/// Plain data record with a type string and a URL string.
/// </summary>
public class NotificationPayload
{
    public string type;
    public string url;
}

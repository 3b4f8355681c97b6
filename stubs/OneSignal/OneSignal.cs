// Stand-in for the OneSignal push-notification SDK: StartInit/EndInit record the app id, and Deliver (the stand-in's
// own hook) hands an opened notification to the registered handler. No server is reached.
using UnityEngine;

public class OSNotificationPayload { public string body; }
public class OSNotification { public OSNotificationPayload payload; }
public class OSNotificationOpenedResult { public OSNotification notification; }

public class OneSignal : MonoBehaviour
{
    public delegate void NotificationOpened(OSNotificationOpenedResult result);
    public static string appId { get; private set; }
    public static bool initialized { get; private set; }
    static NotificationOpened opened;

    public class UnityBuilder
    {
        internal string id;
        internal NotificationOpened handler;
        public UnityBuilder HandleNotificationOpened(NotificationOpened h) { handler = h; return this; }
        public void EndInit() { appId = id; opened = handler; initialized = true; }
    }

    public static UnityBuilder StartInit(string appId, string googleProjectNumber = null) => new UnityBuilder { id = appId };

    /// <summary>Stand-in hook: the player opened a notification with this body.</summary>
    public static void Deliver(string body) =>
        opened?.Invoke(new OSNotificationOpenedResult { notification = new OSNotification { payload = new OSNotificationPayload { body = body } } });
}

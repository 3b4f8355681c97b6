/*
 * Keeps one OneSignal manager alive across scene loads and initialises OneSignal with the
 * inspector app id. It registers a handler that parses an opened notification's body into a
 * NotificationPayload.
 */
using UnityEngine;

public class OneSignalManager : MonoBehaviour
{
    public string appId;
    private static OneSignalManager _instance;

    public static OneSignalManager Instance
    {
        get { return _instance; }
    }

    void Start()
    {

        // A second instance destroys itself before initialising, so this class sets up OneSignal
        // only once.
        if (_instance != null)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
        _instance = this;

        OneSignal.StartInit(appId).
            HandleNotificationOpened(HandleNotificationOpened).
            EndInit();
    }

    static void HandleNotificationOpened(OSNotificationOpenedResult result)
    {
        NotificationPayload payload = JsonUtility.FromJson<NotificationPayload>(result.notification.payload.body);
    }

}

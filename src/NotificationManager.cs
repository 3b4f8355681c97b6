/*
 * Singleton that, on each ShowNotification call, spawns the notification prefab under itself. It
 * passes the message, the answer labels and the callback to the NotificationView found in the new
 * object's children, then shows it. Each call creates a separate view, so several can be visible
 * at once.
 */
using UnityEngine;
using TMPro;
using UnityEngine.Events;
using UnityEngine.UI;

public class NotificationManager : MonoBehaviour
{
  private static NotificationManager _instance;

  public GameObject notificationPrefab;

  public static NotificationManager Instance
  {
    get { return _instance; }
  }

  public void Awake()
  {
    // A later instance destroys its own object and the first instance stays in place.
    if (_instance != null)
    {
      Destroy(gameObject);
      return;
    }
    _instance = this;
  }

  public void ShowNotification(string message, string[] answers, UnityAction<string> callback)
  {
    GameObject obj = Instantiate(notificationPrefab);
    obj.transform.SetParent(transform, false);

    NotificationView view = obj.GetComponentInChildren<NotificationView>();
    view.callback = callback;
    view.answers = answers;
    view.message = message;
    view.ShowNotification();
  }
}

/*
 * Integration test for notifications. It shows a notification with two answers, checks after 0.35
 * seconds that the view is fully visible, and clicks the first button. The answer callback then
 * waits another 0.35 seconds and expects the view to be gone before passing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class NotificationTest : MonoBehaviour {

    NotificationView notificationView;

    IEnumerator Start ()
    {
        NotificationManager.Instance.ShowNotification("Test message", new string[] { "Ans1", "Ans2" }, ButtonClicked);
        yield return new WaitForSeconds(0.35f);
        notificationView = NotificationManager.Instance.GetComponentInChildren<NotificationView>();
        IntegrationTest.Assert(notificationView.canvasGroup.alpha == 1, "Notification should be fully visible");
        // GetComponentInChildren returns the first Button found, so the first answer is the one
        // clicked.
        Button btn = notificationView.GetComponentInChildren<Button>();
        btn.onClick.Invoke();
    }

    void ButtonClicked(string answer)
    {
        StartCoroutine(NotificationDestroyTest());
    }

    IEnumerator NotificationDestroyTest()
    {
        yield return new WaitForSeconds(0.35f);
        // Unity's overloaded == treats a destroyed component as null, so this passes once the view
        // has been destroyed.
        IntegrationTest.Assert(notificationView == null);
        IntegrationTest.Pass();
    }

}

using UnityEngine;
using UnityEngine.SceneManagement;

public class ExtrasControl : MonoBehaviour {

    public NotificationView notificationView;
	
    /// <summary>
    /// Loads by scene name, so the scene must be in the build list.
    /// </summary>
    public void PlayCredits() {
        SceneManager.LoadScene("Credits");
    }

    public void ShowClearDataNotification() {
        // Each question gets a fresh view from the manager with this view's message and answers, as an
        // answered view destroys itself. The first answer confirms.
        string[] answers = notificationView.answers;
        NotificationManager.Instance.ShowNotification(notificationView.message, answers, answer => { if (answer == answers[0]) ClearData(); });
    }

    public void ClearData() {
        // The menu scene is reloaded after clearing so every screen reads the emptied save.
        DataProvider.Instance.ClearSave();
        SceneManager.LoadScene("Menu2D");
    }
}

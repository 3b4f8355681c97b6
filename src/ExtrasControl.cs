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
        // The first answer confirms.
        notificationView.callback = answer => { if (answer == notificationView.answers[0]) ClearData(); };
        notificationView.ShowNotification();
    }

    public void ClearData() {
        // The menu scene is reloaded after clearing so every screen reads the emptied save.
        DataProvider.Instance.ClearSave();
        SceneManager.LoadScene("Menu2D");
    }
}

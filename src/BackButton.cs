/*
 * Keeps the most recently awakened back button in a static field, so BackButton.Invoke can fire
 * that button's click handlers from anywhere. On platforms not flagged as having a back button,
 * Start makes the button non-interactable and hides its image.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackButton : MonoBehaviour
{
    public static bool platformHasBackButton = false;
    Button button;

    public static BackButton currentBackButton;
    void Awake()
    {
        // The last Awake wins, so a button loaded later replaces the earlier one as the Invoke
        // target.
        currentBackButton = this;
    }


    // Use this for initialization
    void Start()
    {
        button = GetComponent<Button>();
        if (!platformHasBackButton)
        {
            HideButton();
        }
    }

    public void Back()
    {
        if (button != null)
        {
            button.onClick.Invoke();
        }
    }


    public void ShowButton()
    {
    }

    public void HideButton()
    {
        if (button != null)
        {
            button.interactable = false;
            button.GetComponent<Image>().enabled = false;
        }
    }

    public static void Invoke()
    {
        if (currentBackButton != null)
        {
            currentBackButton.Back();
        }
    }

}

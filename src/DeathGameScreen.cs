/*
 * Death screen whose CanvasGroup fades in over 0.3 s and accepts input only after the fade ends,
 * through EnableInteraction as the completion callback. TryAgainButton hides the screen and
 * restarts through OdiumBase.
 */
using UnityEngine;

public class DeathGameScreen : GameScreenBase
{
    public GameObject getCoinsButton;
    public CanvasGroup canvasGroup;

    public void Awake()
    {
    }

    public override void Show()
    {
        canvasGroup.interactable = false;
        LeanTween.alphaCanvas(canvasGroup, 1f, 0.3f).setOnComplete(EnableInteraction);
        base.Show();
    }

    public override void Hide()
    {
        LeanTween.alphaCanvas(canvasGroup, 0, 0.3f);
        canvasGroup.interactable = false;
        base.Hide();
    }

    public void TryAgainButton()
    {
        // Ignores presses during the fade-in and after Hide, which blocks double restarts.
        if(!canvasGroup.interactable)
        {
            return;
        }

        Hide();
        OdiumBase.Instance.Restart(false);
    }

    public void EnableInteraction()
    {
        canvasGroup.interactable = true;
    }
}

/*
 * Overlay with the pause button, where PauseClick pauses through OdiumBase. Show and Hide cancel
 * running tweens on the canvas before fading, so an opposite fade cannot overwrite them. Both
 * ignore timeScale.
 */
using UnityEngine;

public class PauseQuitButtonGameScreen : GameScreenBase
{
    public GameObject pauseButton;
    public CanvasGroup canvasGroup;

    public void PauseClick()
    {
        OdiumBase.Instance.Pause();
    }

    public override void Hide()
    {
        LeanTween.cancel(canvasGroup.gameObject);
        LeanTween.alphaCanvas(canvasGroup, 0f, 0.3f).setIgnoreTimeScale(true);
        canvasGroup.interactable = false;
    }

    public override void Show()
    {
        LeanTween.cancel(canvasGroup.gameObject);
        LeanTween.alphaCanvas(canvasGroup, 1f, 0.3f).setIgnoreTimeScale(true);
        canvasGroup.interactable = true;
    }
}

/*
 * Pause menu. Show enables input, fades in, selects the default button and refreshes the
 * collection panel, which is hidden in nightmare mode. Resume, from the button or Rewired button
 * 9, plays a countdown, waits 1.5 real seconds, resumes and returns to the previous screen unless
 * that was Waiting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PausedScreen : GameScreenBase
{
    public CanvasGroup canvasGroup;
    public UnityEngine.UI.Selectable defaultSelecitonButton;

    public Animator countdownAnimator;

    public AudioSource pausedAudio;

    public PauseColecionScreen score;

    bool doingAnim;

    public void OpenOptions()
    {
        OptionsScreen.Instance.ShowOptions();
    }

    public void ResumeButton()
    {
        // doingAnim blocks repeated resumes during the countdown.
        if (Game.state == Game.State.Paused && !doingAnim)
        {
            StartCoroutine(ResumeButtonCo());
        }
    }

    private void Update()
    {
        if(Rewired.ReInput.players.GetPlayer(0).GetButtonDown(9))
        {
            ResumeButton();
        }
    }

    IEnumerator ResumeButtonCo()
    {
        // Hide clears doingAnim, so doingAnim must be set after this call.
        Hide();
        Cursor.visible = false;
        doingAnim = true;

        pausedAudio.pitch = 1f;

        countdownAnimator.Play("Countdown");
        // Realtime waiting counts unscaled time, so the wait holds even at timeScale 0.
        yield return new WaitForSecondsRealtime(1.5f);
        OdiumBase.Instance.Resume();
        
        // Returning to Waiting is skipped, and the current screen is kept.
        if(GameScreens.Instance.LastScreen != ScreenType.Waiting)
            GameScreens.Instance.Change(GameScreens.Instance.LastScreen);
    }

    public override void Show()
    {
        doingAnim = false;
        canvasGroup.interactable = true;
        canvasGroup.blocksRaycasts = true;
        LeanTween.alphaCanvas(canvasGroup, 1, 0.3f).setIgnoreTimeScale(true);
        defaultSelecitonButton.Select();

        if (!DataProvider.Instance.persistentData.nightmare)
        {
            score.PauseUpdate();
        }
        else
        {
            // In nightmare mode the collection panel is hidden instead of refreshed.
            score.gameObject.SetActive(false);
        }
    }

    public override void Hide()
    {
        doingAnim = false;
        canvasGroup.interactable = false;
        canvasGroup.blocksRaycasts = false;
        LeanTween.alphaCanvas(canvasGroup, 0, 0.3f).setIgnoreTimeScale(true);
    }
}

/*
 * Plays an explode animation and, 0.4 seconds later, fades in the nightmare or skin unlock panel.
 * HideUnlocks cancels any running fades on both panels before fading both out, so a fade-in still
 * running does not fight the fade-out.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class UnlockOverlay : UIScreen {
    public Animator explodeAnimator;

    public CanvasGroup nightmareUnlockUi;
    public CanvasGroup skinUnlockUi;

    // Use this for initialization
    void Start() {

    }

    public void ShowUnlock(UnlockType unlockType) {
        StartCoroutine(ShowUnlockCo(unlockType));
    }

    System.Collections.IEnumerator ShowUnlockCo(UnlockType unlockType) {
        explodeAnimator.SetTrigger("Explode");
        yield return new WaitForSeconds(0.4f);
        // Unlock types other than these two fade nothing in.
        switch (unlockType) {
            case UnlockType.Nightmare:
                LeanTween.alphaCanvas(nightmareUnlockUi, 1f, 0.2f);
                break;
            case UnlockType.Skin:
                LeanTween.alphaCanvas(skinUnlockUi, 1f, 0.2f);
                break;
        }
    }

    public void HideUnlocks() {
        LeanTween.cancel(nightmareUnlockUi.gameObject);
        LeanTween.cancel(skinUnlockUi.gameObject);

        LeanTween.alphaCanvas(nightmareUnlockUi, 0f, 0.2f);
        LeanTween.alphaCanvas(skinUnlockUi, 0f, 0.2f);
    }
}

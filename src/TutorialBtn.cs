/*
 * On click, activates the tutorial and stores 0 in PlayerPrefs under
 * IntroContinue.TUTORIAL_VIEWED.
 */
using Rewired;
using Rewired.Integration.UnityUI;
using UnityEngine;
using UnityEngine.Events;

public class TutorialBtn : MonoBehaviour
{
    public ActivateTutorial activate;
    public void Clicked()
    {
        activate.DoActivate();
        PlayerPrefs.SetInt(IntroContinue.TUTORIAL_VIEWED, 0);
    }
}

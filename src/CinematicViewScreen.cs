/*
 * A UIScreen that invokes pressEvent when player 0 presses Rewired action 4 while its canvas group
 * is interactable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using Rewired;
using Rewired.Integration.UnityUI;

public class CinematicViewScreen : UIScreen {
    public UnityEvent pressEvent;
    // Update is called once per frame
    void Update ()
    {
        if (canvasGroup.interactable && ReInput.players.GetPlayer(0).GetButtonDown(4))
        {
            pressEvent.Invoke();
        }

    }
}

/*
 * A UIScreen that invokes saveEvent on each frame player 0 presses Rewired action 7, whether or
 * not its canvas group is interactable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using Rewired;
using Rewired.Integration.UnityUI;

public class CustomizeScreen : UIScreen {
    public UnityEvent saveEvent;
    // Update is called once per frame
    void Update()
    {
      
        
        if (ReInput.players.GetPlayer(0).GetButtonDown(7))
        {
            saveEvent.Invoke();
        }
    }
}

/*
 * Lets player 0's Rewired action 8 press the assigned Button, doing nothing while the button is
 * not interactable.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;
using Rewired.Integration.UnityUI;

public class BackBtn : MonoBehaviour {

    public Button button;

	// Update is called once per frame
	void Update ()
    {
        if (button.IsInteractable() && ReInput.players.GetPlayer(0).GetButtonDown(8))
        {
            button.onClick.Invoke();
        }
	}
    void Reset()
    {
        button = GetComponent<Button>();
    }
}

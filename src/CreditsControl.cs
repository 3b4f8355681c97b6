/*
 * Opens the shutter when credits start, then returns to Menu2D when player 0 presses Rewired
 * button 4.
 */
using UnityEngine;
using Rewired;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class CreditsControl : MonoBehaviour
{
    void Start()
    {
        ShutterScreen.Instance.ShutterIn();
    }

    public void Update()
    {
        if (ReInput.players.GetPlayer(0).GetButtonDown(4))
        {
            SceneManager.LoadScene("Menu2D");            
        }
    }
}

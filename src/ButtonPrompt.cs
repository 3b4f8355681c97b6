/*
 * Keeps a UI image showing the icon bound to one input action for whichever controller the player
 * used last. Start registers a Rewired callback for last-active-controller changes, then calls it
 * once with the current controller so the icon is right before any change happens. OnDestroy
 * unregisters the callback only while Rewired is still ready.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ButtonPrompt : MonoBehaviour {
    [Rewired.ActionIdProperty(typeof(RewiredConsts.Action))]
    public int action;
    public Image buttonImage;

    // Use this for initialization
    void Start() {
        Rewired.ReInput.controllers.AddLastActiveControllerChangedDelegate(ControllerChangedDelegate);
        ControllerChangedDelegate(Rewired.ReInput.controllers.GetLastActiveController());
    }

    /// <summary>
    /// A null controller leaves the current sprite as it is. For mouse, an empty lookup falls back
    /// to the keyboard icon. Controller types other than keyboard, mouse and joystick change
    /// nothing.
    /// </summary>
    void ControllerChangedDelegate(Rewired.Controller controller) {
        if (controller == null)
            return;
        switch (controller.type) {
            case Rewired.ControllerType.Keyboard:
                buttonImage.sprite = DataProvider.Instance.buttonIconDb.GetActionControllerIcon(action, Rewired.ControllerType.Keyboard, string.Empty);
                break;
            case Rewired.ControllerType.Mouse:
                buttonImage.sprite = DataProvider.Instance.buttonIconDb.GetActionControllerIcon(action, Rewired.ControllerType.Mouse, string.Empty);
                if (buttonImage.sprite == null) {
                    buttonImage.sprite = DataProvider.Instance.buttonIconDb.GetActionControllerIcon(action, Rewired.ControllerType.Keyboard, string.Empty);
                }
                break;
            case Rewired.ControllerType.Joystick:
                buttonImage.sprite = DataProvider.Instance.buttonIconDb.GetActionControllerIcon(action, Rewired.ControllerType.Joystick, string.Empty);
                break;
        }
    }

    void OnDestroy() {
        if (Rewired.ReInput.isReady) {
            Rewired.ReInput.controllers.RemoveLastActiveControllerChangedDelegate(ControllerChangedDelegate);
        }
    }
}

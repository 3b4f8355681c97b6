/*
 * Opens the options panel through the OptionsScreen singleton on click.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class SettingsBtn : MonoBehaviour {
    public void OnClick()
    {
        OptionsScreen.Instance.ShowOptions();
    }
}

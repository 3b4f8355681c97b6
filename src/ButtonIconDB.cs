/*
 * Maps input actions to sprites for each controller type. ButtonIconDB finds the first entry whose
 * action id matches. That entry's GetControllerIcon then returns the sprite of its first entry for
 * the requested controller type.
 */
using UnityEngine;
using Rewired;

[System.Serializable]
public class ButtonIcon
{
    [ActionIdProperty(typeof(RewiredConsts.Action))]
    public int action;
    public ControllerButtonIcon[] controllerButtonIcons;

    /// <summary>
    /// This is a linear scan, so when several entries share a controller type the earliest one
    /// wins. It returns null when none match.
    /// </summary>
    public Sprite GetControllerIcon(Rewired.ControllerType controllerType)
    {
        for(int i = 0; i < controllerButtonIcons.Length; i++)
        {
            if (controllerButtonIcons[i].controllerType == controllerType)
            {
                return controllerButtonIcons[i].sprite;
            }
        }
        return null;
    }
}

[System.Serializable]
public class ControllerButtonIcon
{
    public Rewired.ControllerType controllerType;
    public Sprite sprite;
}

public class ButtonIconDB : ScriptableObject
{
    public ButtonIcon[] icons;

    public Sprite GetActionControllerIcon(int action, Rewired.ControllerType controllerType, string guid = "")
    {
        for(int i = 0; i < icons.Length; i++)
        {
            if(icons[i].action == action)
            {
                // It returns here even when this entry has no icon for the controller type, so a
                // later entry with the same action id is never consulted.
                return icons[i].GetControllerIcon(controllerType);
            }
        }
        return null;
    }
}

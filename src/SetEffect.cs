/*
 * On Awake, copies the inspector FX mode into the application-wide setting.
 */
using UnityEngine;

public class SetEffect : MonoBehaviour
{

    public FXMode fxMode;

    void Awake()
    {
        ApplicationManager.fxMode = fxMode;
    }
}

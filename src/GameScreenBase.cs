using UnityEngine;

/// <summary>
/// An in-level screen: shown by activating its object, hidden by deactivating it.
/// </summary>
public class GameScreenBase : MonoBehaviour
{
    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }
}

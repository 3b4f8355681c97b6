using UnityEngine;

/// <summary>
/// A cave whose visuals are shown while it is active.
/// </summary>
public class CaveSystem : MonoBehaviour
{
    public GameObject visuals;

    public bool active
    {
        get { return visuals.activeSelf; }
        set { visuals.SetActive(value); }
    }
}

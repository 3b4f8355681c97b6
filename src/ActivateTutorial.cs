using UnityEngine;

/// <summary>
/// Shows the tutorial.
/// </summary>
public class ActivateTutorial : MonoBehaviour
{
    public GameObject tutorial;

    public void DoActivate()
    {
        tutorial.SetActive(true);
    }
}

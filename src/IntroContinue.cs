using UnityEngine;

/// <summary>
/// The intro's continue step; the tutorial's viewed flag is kept in PlayerPrefs under this key.
/// </summary>
public class IntroContinue : MonoBehaviour
{
    public const string TUTORIAL_VIEWED = "tutorial_viewed";
}

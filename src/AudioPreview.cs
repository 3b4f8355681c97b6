using UnityEngine;

/// <summary>
/// Plays a level's music as a preview in the menus.
/// </summary>
public class AudioPreview : MonoBehaviour
{
}

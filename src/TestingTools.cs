/*
 * Inspector settings: an end-game key and flags that force nightmare and skin unlocks.
 */
using UnityEngine;

public class TestingTools : MonoBehaviour
{
    public KeyCode EndGame;
    public bool forceNightmareUnlock;
    public bool forceSkinUnlock;
}

using UnityEngine;

/// <summary>
/// The level's progress map shown while playing; a death leaves a marker where the player's progress
/// marker stood.
/// </summary>
public class MapGameScreen : GameScreenBase
{
    public ProgressMarker progressMarker;
    public RectTransform deathMarker;

    public void UpdateDeathPosition()
    {
        deathMarker.gameObject.SetActive(true);
        deathMarker.localPosition = progressMarker.transform.localPosition;
    }
}

/*
 * A UIScreen whose ToggleNightmare flips the persisted nightmare flag and tells the level card
 * list to follow, unless starting is set.
 */
using UnityEngine;

public class LevelSelectScreen : UIScreen {

    public AudioPreview audioPreview;
    public LevelCardsList levelCardsList;

    public bool starting = false;

	public void ToggleNightmare()
    {
        if (!starting)
        {
            DataProvider.Instance.persistentData.nightmare = !DataProvider.Instance.persistentData.nightmare;

            levelCardsList.ToggleNightmare();
        }
    }
}

/*
 * One skin tile in the customize menu. Refresh loads the skin's sprite through an asset handle and
 * shows the new, unlocked or locked icons from the save. The flames mark the selected tile.
 */
using System;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;


public class CustomizeChoice : MonoBehaviour {
    public SkinType skinType;
    [HideInInspector]
    public int skinIdx;

    public GameObject newIcon;
    public Image skinImage;
    public GameObject unlockedIcon;
    public GameObject lockedIcon;

    public GameObject flames;

    int selectedIdx;

    public bool forceUnlocked;

    NonPreloadAssetSprite spritePrefabNp;

    public void Refresh() {
        OdiumPart odiumPart = DataProvider.Instance.skinDb.GetSkin(skinType, skinIdx);
        spritePrefabNp = odiumPart.spritePrefab;
        skinImage.sprite = spritePrefabNp.GetAsset();

        // forceUnlocked overrides the save, and the new marker only appears on unlocked skins.
        bool unlocked = forceUnlocked || DataProvider.Instance.playerDb.saveGame.CheckSkinUnlocked(skinType, skinIdx);
        bool isNew = DataProvider.Instance.playerDb.saveGame.CheckSkinNew(skinType, skinIdx);

        newIcon.SetActive(unlocked && isNew);

        unlockedIcon.SetActive(unlocked);
        lockedIcon.SetActive(!unlocked);
    }

    public void Deselected() {
        flames.SetActive(false);
    }

    public void Selected() {
        flames.SetActive(true);
    }

    /// <summary>
    /// Releases the handle from the last Refresh, so Refresh must have run before this object is
    /// destroyed.
    /// </summary>
    public void OnDestroy() {
        spritePrefabNp.Dispose();
    }
}

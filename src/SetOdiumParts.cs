/*
 * Swaps the armor and trail models parented under this object, loading each prefab through a
 * non-preloaded asset handle from the skin database and releasing the previous one. The public
 * setters start a coroutine only while the component is active and enabled. The coroutine replaces
 * the part, waits a frame, then rebuilds the animators list with just the animators that have an
 * isSteering parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SetOdiumParts : MonoBehaviour {
    /// <summary>
    /// Each slot keeps the spawned instance and the handle it came from, so that handle can be
    /// disposed when the slot is replaced.
    /// </summary>
    GameObject existingArmor;
    NonPreloadAssetGameObject existingArmorNp;
    GameObject existingTrail;
    NonPreloadAssetGameObject existingTrailNp;

    int currentArmorIdx;
    int currentTrailIdx;

    public List<Animator> animators;

    void Start() {
        SetSavedParts();
    }

    public void SetSavedParts() {
        if (isActiveAndEnabled) {
            StartCoroutine(SetPartsCo(SkinType.Armor, DataProvider.Instance.playerDb.saveGame.armorIdx));
            StartCoroutine(SetPartsCo(SkinType.Trail, DataProvider.Instance.playerDb.saveGame.trailIdx));
        }
    }

    public void SetSpecificParts(SkinType skinType, int idx) {
        if (isActiveAndEnabled)
            StartCoroutine(SetPartsCo(skinType, idx));
    }

    public void SetTrailParts(int idx) {
        if (isActiveAndEnabled)
            StartCoroutine(SetPartsCo(SkinType.Trail, idx));
    }

    public void SetArmorParts(int idx) {
        if (isActiveAndEnabled)
            StartCoroutine(SetPartsCo(SkinType.Armor, idx));
    }

    System.Collections.IEnumerator SetPartsCo(SkinType skinType, int idx) {
        switch (skinType) {
            case SkinType.Armor:
                Destroy(existingArmor);
                if (existingArmorNp != null) {
                    existingArmorNp.Dispose();
                }
                existingArmorNp = DataProvider.Instance.skinDb.armors[idx].prefab;
                existingArmor = Instantiate(existingArmorNp.GetAsset(), transform, false);
                break;
            case SkinType.Trail:
                Destroy(existingTrail);
                if (existingTrailNp != null) {
                    existingTrailNp.Dispose();
                }
                existingTrailNp = DataProvider.Instance.skinDb.trails[idx].prefab;
                existingTrail = Instantiate(existingTrailNp.GetAsset(), transform, false);
                // Subtracting Vector3.back moves the trail 0.1 units toward +z from where the
                // prefab placed it.
                existingTrail.transform.localPosition -= Vector3.back * 0.1f;
                break;
        }
        // Waiting one frame lets the old part's Destroy take effect, so its animators are not
        // collected.
        yield return null;
        animators = GetComponentsInChildren<Animator>().ToList();
        for (int i = 0; i < animators.Count; i++) {
            int steeringParameters = animators[i].parameters.Count(parameter => parameter.name.Equals("isSteering"));
            if (steeringParameters == 0) {
                // i-- keeps the index on the element that shifted into the removed slot.
                animators.RemoveAt(i);
                i--;
            }
        }
    }
}

/*
 * Spawns one LevelCard per level in levelDb under this transform, gives each its index, the unlock
 * override and a back reference, then fills in their progress. ToggleNightmare pulses every card
 * with a short scale ping-pong and passes each card's index to SetCardData, which re-runs both
 * SetLevelData and SetMenuData. OnShow refreshes progress and focuses the first level not yet
 * passed. SetSelected moves the flame highlight.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class LevelCardsList : MonoBehaviour
{
  public GameObject LevelCardPrefab;
  public bool forceUnlock;
  public SwipableLayoutGroup swipableLayout;
  public LevelChooser levelChooser;
  public float nightmareSwitchScale;

  [HideInInspector]
  public LevelSelectScreen levelSelectScreen;

  List<LevelCard> levelCardInstances;
  int selectedIdx;

  Coroutine switchNightmareCoroutine;

  void Awake()
  {
    // Cards reach the select screen through this reference in RunLevelCo.
    levelSelectScreen = GetComponentInParent<LevelSelectScreen>();
  }

  void Start()
  {
    levelCardInstances = new List<LevelCard>();

    for (int i = 0; i < DataProvider.Instance.levelDb.levels.Count; ++i)
    {
      GameObject obj = Instantiate(LevelCardPrefab);
      obj.transform.SetParent(transform, false);

      LevelCard card = obj.GetComponent<LevelCard>();
      card.levelIdx = i;
      levelCardInstances.Add(card);
      card.forceUnlocked = forceUnlock;
      card.levelCardsList = this;
    }

    for (int i = 0; i < levelCardInstances.Count; ++i)
    {
      levelCardInstances[i].SetMenuData();
    }
  }

  public void ToggleNightmare()
  {
    // Stopping the previous coroutine only cancels its pending layout re-enable; tweens it already
    // started keep running.
    if (switchNightmareCoroutine != null)
    {
      StopCoroutine(switchNightmareCoroutine);
    }

    switchNightmareCoroutine = StartCoroutine(ToggleNightmareCo());
  }

  IEnumerator ToggleNightmareCo()
  {
    swipableLayout.enabled = false;

    // Each card scales to nightmareSwitchScale over 0.1 s and back. Its index is passed boxed as
    // an object to the SetCardData callback.
    LTDescr descr = LeanTween.scale(levelCardInstances[selectedIdx].gameObject, Vector3.one * nightmareSwitchScale, 0.1f);
    descr.setLoopPingPong(1);
    descr.setOnCompleteOnRepeat(true);
    descr.setOnComplete(SetCardData, selectedIdx);

    // Every card gets the same tween; the loop visits cards outward from the selected one, and the
    // bounds checks skip indices outside the list.
    for (int i = 1; i < levelCardInstances.Count; ++i)
    {
      if (selectedIdx - i >= 0)
      {
        descr = LeanTween.scale(levelCardInstances[selectedIdx - i].gameObject, Vector3.one * nightmareSwitchScale, 0.1f);
        descr.setLoopPingPong(1);
        descr.setOnCompleteOnRepeat(true);
        descr.setOnComplete(SetCardData, selectedIdx - i);
      }

      if (selectedIdx + i < levelCardInstances.Count)
      {
        descr = LeanTween.scale(levelCardInstances[selectedIdx + i].gameObject, Vector3.one * nightmareSwitchScale, 0.1f);
        descr.setLoopPingPong(1);
        descr.setOnCompleteOnRepeat(true);
        descr.setOnComplete(SetCardData, selectedIdx + i);
      }
    }

    // Zeroing the scroll velocity stops any leftover swipe momentum while the layout is disabled.
    swipableLayout.scrollRect.velocity = Vector2.zero;

    // 0.25 s covers the 0.1 s scale out and the 0.1 s scale back before swiping is re-enabled.
    yield return new WaitForSeconds(0.25f);

    swipableLayout.enabled = true;
  }

  public void OnShow()
  {
    for (int i = 0; i < levelCardInstances.Count; ++i)
    {
      levelCardInstances[i].SetMenuData();
    }

    // PassedLevels is the index of the first level not yet passed; once every level is passed it
    // is out of range, and focusing is skipped.
    if (levelCardInstances != null && DataProvider.Instance.playerDb.saveGame.PassedLevels < levelCardInstances.Count)
    {
      EventSystem.current.SetSelectedGameObject(levelCardInstances[DataProvider.Instance.playerDb.saveGame.PassedLevels].gameObject);
      levelChooser.UpdateSelectedLevel(levelCardInstances[DataProvider.Instance.playerDb.saveGame.PassedLevels].GetComponent<RectTransform>());
    }
  }

  void SetCardData(object idxObj)
  {
    // Unboxes the index that LeanTween's object callback carries.
    int i = (int)idxObj;
    levelCardInstances[i].SetLevelData();
    levelCardInstances[i].SetMenuData();
  }

  public void SetSelected(int idx)
  {
    selectedIdx = idx;

    for (int i = 0; i < levelCardInstances.Count; ++i)
    {
      levelCardInstances[i].Deselected();
    }

    levelCardInstances[idx].Selected();
  }
}

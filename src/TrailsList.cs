/*
 * Holds a card prefab, an unlock override, layout and chooser references, a scale value and
 * selection state; its Start does no work.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class TrailsList : MonoBehaviour
{
  public GameObject LevelCardPrefab;
  public bool forceUnlock;
  public SwipableLayoutGroup swipableLayout;
  public LevelChooser levelChooser;
  public float nightmareSwitchScale;

  List<LevelCard> levelCardInstances;
  int selectedIdx;

  Coroutine switchNightmareCoroutine;

  void Start()
  {
    
  }
}

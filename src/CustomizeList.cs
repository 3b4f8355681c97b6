/*
 * Builds a swipable row of skin choices for one skin type and tracks which choice is picked. Start
 * reads the armor or trail list and the saved index from DataProvider, spawns one CustomizeChoice
 * per entry under this transform, then refreshes the layout. OnItemChanged is given the item that
 * is now current; it accepts only unlocked skins, updates selectedIdx, fires skinChangeEvent and
 * moves the highlight. Save writes selectedIdx back into the save game and persists it.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SkinChangeEvent : UnityEngine.Events.UnityEvent<int> { }

public class CustomizeList : MonoBehaviour
{
  public GameObject customizeChoicePrefab;
  public SkinType skinType;
  public SwipableLayoutGroup swipableGroup;
  public SkinChangeEvent skinChangeEvent;
  public bool forceUnlocked;

  [HideInInspector]
  public List<CustomizeChoice> choices;

  int selectedIdx;

  private void Start()
  {
    // Only the Armor and Trail cases assign a source array here.
    OdiumPart[] odiumParts = null;
    choices = new List<CustomizeChoice>();

    int skinIdx = 0;

    switch (skinType)
    {
      case SkinType.Armor:
        odiumParts = DataProvider.Instance.skinDb.armors;
        skinIdx = DataProvider.Instance.playerDb.saveGame.armorIdx;
        break;

      case SkinType.Trail:
        odiumParts = DataProvider.Instance.skinDb.trails;
        skinIdx = DataProvider.Instance.playerDb.saveGame.trailIdx;
        break;
    }

    // selectedIdx starts from the saved index, so calling Save before any swipe writes back the
    // same value.
    selectedIdx = skinIdx;

    for (int i = 0; i < odiumParts.Length; ++i)
    {
      GameObject obj = Instantiate(customizeChoicePrefab);
      obj.transform.SetParent(transform, false);
      obj.name += " -" + (i + 1);

      CustomizeChoice choice = obj.GetComponent<CustomizeChoice>();
      choice.skinType = skinType;
      // skinIdx is the child's position among the spawned choices, which OnItemChanged later reads
      // back through GetSiblingIndex.
      choice.skinIdx = i;
      choice.Refresh();
      choice.forceUnlocked = forceUnlocked;

      choices.Add(choice);
    }

    swipableGroup.RefreshCanvas();
  }

  public void RefreshChoices()
  {
    for (int i = 0; i < choices.Count; ++i)
    {
      choices[i].Refresh();
    }
  }

  public void SelectSelected()
  {
    swipableGroup.NavigateToItem(selectedIdx);
  }

  public void ClearNewSkins()
  {
    // Clears the save's new-skin markers and persists the save immediately.
    DataProvider.Instance.playerDb.saveGame.ClearNewSkins();
    DataProvider.Instance.playerDb.UpdateSave();
  }

  private void Update()
  {
  }

  public void OnItemChanged(RectTransform newItem)
  {
    // The sibling index is used directly as the skin index and as the index into choices; the
    // third child gives i = 2.
    int i = newItem.GetSiblingIndex();

    bool unlocked = forceUnlocked || DataProvider.Instance.playerDb.saveGame.CheckSkinUnlocked(skinType, i);

    // A locked item leaves selectedIdx, the event and the highlight unchanged.
    if (unlocked)
    {
      selectedIdx = i;
      skinChangeEvent.Invoke(i);

      for (int j = 0; j < choices.Count; ++j)
      {
        choices[j].Deselected();
      }

      choices[i].Selected();
    }
  }

  public void Save()
  {
    switch (skinType)
    {
      case SkinType.Armor:
        DataProvider.Instance.playerDb.saveGame.armorIdx = selectedIdx;
        break;

      case SkinType.Trail:
        DataProvider.Instance.playerDb.saveGame.trailIdx = selectedIdx;
        break;
    }

    DataProvider.Instance.playerDb.UpdateSave();
  }
}

/*
 * Remembers the last chosen level button and broadcasts its sibling index as the level index
 * through levelChangeEvent. Refresh re-broadcasts that index and gives focus back to the
 * remembered button, if there is one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[System.Serializable]
public class LevelChangeEvent : UnityEngine.Events.UnityEvent<int> { }

public class LevelChooser : MonoBehaviour
{
  public LevelChangeEvent levelChangeEvent;

  int levelIdx;
  RectTransform btn;

  public void UpdateSelectedLevel(RectTransform button)
  {
    btn = button;

    levelIdx = button.GetSiblingIndex();
    levelChangeEvent.Invoke(levelIdx);
  }

  public void Refresh()
  {
    levelChangeEvent.Invoke(levelIdx);

    if (btn != null)
    {
      EventSystem.current.SetSelectedGameObject(btn.gameObject);
    }
  }
}

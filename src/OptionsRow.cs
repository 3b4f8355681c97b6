/*
 * A settings row that is either a choice list cycled with arrows or a float slider, chosen by
 * optionData.optionType. OptionData carries the name key, the option keys, the current index or
 * value, and the callbacks. Prev and Next wrap around optionKeys and report the new index through
 * responseAction, while OnUpdateSlider reports the slider value through floatAction. OnMove uses
 * left and right to change the value; other directions reach normal navigation.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public enum OptionType 
{
  SELECT,
  FLOAT
}

public class OptionData
{
  public string optionName;
  public OptionType optionType;
  public string[] optionKeys;
  public int currentSelectionIdx;
  public float currentValue;
  public UnityAction<int> responseAction;
  public UnityAction<float> floatAction;
}

public class OptionsRow : Selectable, ISelectHandler, IMoveHandler
{
  public Slider slider;
  public GameObject arrows;
  [HideInInspector]
  public OptionData optionData;
  public TranslateText optionNameTrans;
  public TranslateText currentTrans;

  protected override void Start()
  {
    // optionData has to be assigned before Start runs, since every branch here reads it.
    optionNameTrans.key = optionData.optionName;

    // Both controls are hidden first, and then only the one matching the type is shown.
    if (slider != null)
    {
      slider.gameObject.SetActive(false);
    }

    if (arrows != null)
    {
      arrows.SetActive(false);
    }

    switch (optionData.optionType)
    {
      case OptionType.FLOAT:
        slider.gameObject.SetActive(true);
        slider.value = optionData.currentValue;
        break;

      case OptionType.SELECT:
        arrows.SetActive(true);
        RefreshCurrentTrans();
        break;
    }

    OnCanvasGroupChanged();
  }

  public void RefreshValue()
  {
    switch (optionData.optionType)
    {
      case OptionType.FLOAT:
        slider.value = optionData.currentValue;
        break;

      case OptionType.SELECT:
        RefreshCurrentTrans();
        break;
    }
  }

  private void RefreshCurrentSelection()
  {
    RefreshCurrentTrans();

    if (optionData.responseAction != null)
    {
      optionData.responseAction.Invoke(optionData.currentSelectionIdx);
    }
  }

  public void RefreshCurrentTrans()
  {
    currentTrans.key = optionData.optionKeys[optionData.currentSelectionIdx];
    currentTrans.UpdateTranslation();

  }

  public void Prev()
  {
    optionData.currentSelectionIdx--;

    // Wraps backward: with 3 keys, index -1 becomes 2.
    if (optionData.currentSelectionIdx < 0)
    {
      optionData.currentSelectionIdx += optionData.optionKeys.Length;
    }

    RefreshCurrentSelection();
  }

  public void Next()
  {
    // Wraps forward with modulo: with 3 keys, index 2 becomes 0.
    optionData.currentSelectionIdx = (optionData.currentSelectionIdx + 1) % optionData.optionKeys.Length;

    RefreshCurrentSelection();
  }

  public void OnUpdateSlider()
  {
    optionData.floatAction.Invoke(slider.value);
  }

  public override void OnMove(AxisEventData eventData)
  {
    switch (optionData.optionType)
    {
      case OptionType.SELECT:
        if (eventData.moveDir == MoveDirection.Left)
        {
          Prev();
          return;
        }
        if (eventData.moveDir == MoveDirection.Right)
        {
          Next();
          return;
        }
        break;
      case OptionType.FLOAT:
        if (eventData.moveDir == MoveDirection.Left)
        {
          // Steps the slider by 0.1; Slider clamps the value to its own range.
          slider.value -= 0.1f;
          return;
        }
        if (eventData.moveDir == MoveDirection.Right)
        {
          slider.value += 0.1f;
          return;
        }
        // Up or down on a slider row reports the current value and then falls through to
        // navigation.
        optionData.floatAction.Invoke(slider.value);
        break;
    }
    
    // Up and down moves reach the default Selectable navigation for both types.
    base.OnMove(eventData);
  }
}

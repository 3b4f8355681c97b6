/*
 * When selected, sends its sibling index to the parent's NavigateToItem so the carousel centres
 * it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SwipableLayoutItem : MonoBehaviour,ISelectHandler{

    public void OnSelect(BaseEventData eventData)
    {
        transform.parent.SendMessage("NavigateToItem", transform.GetSiblingIndex());
    }
}

/*
 * Records whether a drag on this UI object is in progress. prevDragging is true only from the end
 * of a drag until the next drag begins.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragValue : MonoBehaviour, IBeginDragHandler, IEndDragHandler {
    [HideInInspector]
    public bool prevDragging;
    [HideInInspector]
    public bool dragging;

    public void OnBeginDrag(PointerEventData eventData) {
        prevDragging =false;
        dragging = true;
    }

    public void OnEndDrag(PointerEventData eventData) {
        prevDragging = true;
        dragging = false;
    }
}

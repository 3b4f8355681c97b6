/*
 * Turns a ScrollRect's layout-group content into a carousel. Each frame it pads the content so end
 * items can reach the viewport centre, scales and fades every item by its distance from that
 * centre, and picks the nearest one. When the nearest item changes, it is selected and reported
 * through itemChangedEvent. Once dragging stops and the scroll slows below snapTreshold, velocity
 * is steered onto that item. NavigateToItem, called when an item is selected, instead fixes the
 * target until the next drag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;


[System.Serializable] public class ItemChangedEvent : UnityEvent<RectTransform> { };


[RequireComponent (typeof(LayoutGroup))]
public class SwipableLayoutGroup : MonoBehaviour
{
    public float dragSnapSpeed;
    public float navigatingSnapSpeed;
    public float snapTreshold;

    [Tooltip("How much should side items zoom out? 0 for no zoom")]    
    public float zoomMult=0.001f;
    [Tooltip("How much should side items fade? 0 for no fade")]
    public float colorFadeMult = 0.001f;    
    public float minScale;
    public float minAlpha;

    
    public bool applyScale  = true;
    public ScrollRect scrollRect;

    UIScreen uiScreen;
    public ItemChangedEvent itemChangedEvent;

    LayoutGroup layoutGroup;

    RectTransform chosenItem;
    /// <summary>
    /// Filled once by RefreshCanvas; call it again after children are added or removed.
    /// </summary>
    RectTransform[] items;
    CanvasGroup[] itemCanvases;
    DragValue dragValue;
    bool touched;

    bool snapping;

    bool navigating;
    int  navigatingTargetIdx;
    CanvasGroup canvasGroup;
    float prevPadding;
    // Use this for initialization
    void Start ()
    {
        RefreshCanvas();

        scrollRect.normalizedPosition = Vector2.zero;
        this.transform.localPosition =Vector3.zero;

    }

    /// <summary>
    /// Every child needs a CanvasGroup, and a DragValue and a CanvasGroup must sit on this object
    /// or a parent, since Update reads them every frame.
    /// </summary>
    public void RefreshCanvas()
    {
        canvasGroup = GetComponentInParent<CanvasGroup>();
        uiScreen = GetComponentInParent<UIScreen>();
        dragValue = GetComponentInParent<DragValue>();
        layoutGroup = GetComponent<LayoutGroup>();
        items = new RectTransform[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            items[i] = transform.GetChild(i) as RectTransform;
        }

        itemCanvases = new CanvasGroup[items.Length];
        for (int i = 0; i < items.Length; i++)
        {
            itemCanvases[i] = items[i].GetComponent<CanvasGroup>();
        }
    }

    public void NavigateToItem(int idx) {
        snapping = true;
        navigating = true;
        navigatingTargetIdx = idx;
        chosenItem = items[idx];
        if (itemChangedEvent != null && items != null)
        {
            itemChangedEvent.Invoke(items[idx]);
        }
        Debug.Log(EventSystem.current.currentSelectedGameObject);
        // Inside OnSelect the EventSystem is already selecting, so the item is not selected a
        // second time from within that call.
        if (!EventSystem.current.alreadySelecting) {
            EventSystem.current.SetSelectedGameObject(chosenItem.gameObject);
        }        
    }

    void Update ()
    {
        var parentRect = transform as RectTransform;

        var scrollRectTransform = scrollRect.transform as RectTransform;

        var areaRect = scrollRectTransform.rect;

        if (scrollRect.horizontal)
        {
            prevPadding = layoutGroup.padding.left;
            // Half the spare width on each side lets the first and last items reach the centre: an
            // 800 wide viewport and 200 wide items give 300 on each side. The first child's size
            // stands for all items, so at least one child is required.
            layoutGroup.padding.left = Mathf.CeilToInt((areaRect.width - items[0].rect.width) * 0.5f);
            layoutGroup.padding.right = Mathf.CeilToInt((areaRect.width - items[0].rect.width) * 0.5f);

            // A rebuild is requested only when the left padding changed, so an unchanged padding
            // causes no relayout.
            if (prevPadding != layoutGroup.padding.left)
            {
                LayoutRebuilder.MarkLayoutForRebuild(layoutGroup.transform as RectTransform);
            }
        }

        if (scrollRect.vertical) { 
            layoutGroup.padding.top = Mathf.CeilToInt((areaRect.height - items[0].rect.height) * 0.5f - items[0].rect.height * 0.5f);
            layoutGroup.padding.bottom = Mathf.CeilToInt((areaRect.height - items[0].rect.height) * 0.5f);
        }


        float min = float.MaxValue;
        Vector2 targetMove = Vector2.zero;
        RectTransform newChosenItem = null;

        var normPos=scrollRect.normalizedPosition;
        normPos.Scale(parentRect.rect.size - areaRect.size);
        // p is the viewport centre in content coordinates: content 2000 wide, viewport 800 and
        // normalized x 0.5 give 0.5 × 1200 + 400 = 1000.
        var p = normPos + areaRect.size * 0.5f;


        if (navigating)
        {
            var targetPos = (transform.GetChild(navigatingTargetIdx) as RectTransform).anchoredPosition;
            targetMove = p - new Vector2(Mathf.Abs(targetPos.x), Mathf.Abs(targetPos.y));            
        }

        for (int i = 0; i < items.Length; i++)
        {
            if (!items[i].gameObject.activeSelf)
            {
                continue;
            }

            RectTransform item = items[i];
            var itemPos = item.anchoredPosition;
            itemPos.x = Mathf.Abs(itemPos.x);
            itemPos.y = Mathf.Abs(itemPos.y);
            var diff = p - itemPos;


            if (float.IsNaN(diff.magnitude))
            {
                diff = Vector2.zero;
            }

            float diffMag = Mathf.Abs(diff.magnitude);

            // While navigating, the nearest item is ignored and targetMove stays aimed at the
            // navigation target.
            if (min > diffMag && !navigating)
            {
                min = diffMag;
                targetMove = diff;
                newChosenItem = items[i];
            }

            if (applyScale)
            {
                // With zoomMult 0.001, an item 300 from the centre scales to 0.7 unless minScale
                // is higher; alpha below uses colorFadeMult and minAlpha the same way.
                float scale = Mathf.Max(minScale, 1 - Mathf.Clamp01(diffMag * zoomMult));
                item.localScale = Vector3.one * scale;
            }

            itemCanvases[i].alpha = Mathf.Max(minAlpha, 1 - Mathf.Clamp01(diffMag * colorFadeMult));
        }

        if (!navigating && this.chosenItem != newChosenItem)
        {
            chosenItem = newChosenItem;

            if (!navigating)
                if (!uiScreen || (uiScreen && uiScreen.enabled))
                {
                    if (chosenItem)
                        EventSystem.current.SetSelectedGameObject(chosenItem.gameObject);
                }
            // The event fires only while the surrounding canvas group is interactable, and it
            // passes null when no item is active.
            if (canvasGroup.interactable)
                itemChangedEvent.Invoke(newChosenItem);
        }

        var scrollSpeed = Mathf.Abs(scrollRect.velocity.magnitude);
        if (dragValue.dragging)
        {
            snapping = false;
            navigating = false;            
        }
        else if (!navigating)
        {            
            // Once slow enough, snapping starts and the nearest item is selected every frame until
            // the next drag.
            if (scrollSpeed < snapTreshold)
            {
                snapping = true;
                EventSystem.current.SetSelectedGameObject(chosenItem.gameObject);
            }
        }
        float snapSpeed = 0;
        if (navigating)
        {
            snapSpeed = navigatingSnapSpeed;
        }
        else { snapSpeed = dragSnapSpeed; }
        if (snapping)
        {
            // Speed grows with the log of the distance, so far items move fast and near items slow
            // down; within 1.5 units it is zero.
            scrollRect.velocity = targetMove.normalized * Mathf.Log(Mathf.Max(1f, targetMove.magnitude -0.5f), 2.71828f) * snapSpeed;
        }
    }
}

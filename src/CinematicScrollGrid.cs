/*
 * Builds the cinematics gallery and scrolls it horizontally to bring the selected tile into view.
 * Start creates one tile per database entry under the grid. Selecting a tile calls
 * ScrollToCinematic, which either clears or sets a navigation target. While a target is set,
 * Update drives the ScrollRect velocity toward it each frame until the tile is within one unit of
 * fitting. Play requests from tiles go on to the video menu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Video;

public class CinematicScrollGrid : MonoBehaviour {
    public GridAutoCellSize cinematicGrid;
    public GameObject cinematicContainerPrefab;
    public VideoPlayerMenu videoPlayerMenu;
    RectTransform cinematicGridTrans;
    ScrollRect scrollRect;
    RectTransform scrollTrans;

    RectTransform navigationTarget;
    bool navigating;

    /// <summary>
    /// Filled in Start in database order, so ScrollToFirst needs Start to have run and selects the
    /// first cinematic's tile.
    /// </summary>
    List<CinematicContainer> containers;
    // Use this for initialization

    void Awake() {
        scrollRect = GetComponent<ScrollRect>();
        scrollTrans = (RectTransform)scrollRect.transform;
        cinematicGridTrans = (RectTransform)cinematicGrid.transform;
    }

    void Start() {
        containers = new List<CinematicContainer>();

        for (int i = 0; i < DataProvider.Instance.cinematicsDb.cinematics.Length; i++) {
            GameObject cinematicGo = GameObject.Instantiate(cinematicContainerPrefab);
            CinematicContainer cinematicContainer = cinematicGo.GetComponent<CinematicContainer>();
            cinematicContainer.SetCinematic(i);
            cinematicContainer.cinematicScrollGrid = this;
            containers.Add(cinematicContainer);
            cinematicGo.transform.SetParent(cinematicGridTrans, false);
        }
    }

    public void PlayVideo(VideoClip clip) {
        videoPlayerMenu.PlayVideo(clip);
    }

    public void ScrollToCinematic(RectTransform cinematicTransform) {
        float originalHPos = scrollRect.horizontalNormalizedPosition;

        // This is the visible window in grid coordinates, and its left edge is the scrollable
        // excess width times the normalized position. For example, a grid 1000 wide, a view 400
        // wide and position 0.5 give x = 300, a window from 300 to 700.
        Rect scrollRectPos = new Rect((cinematicGridTrans.rect.width - scrollTrans.rect.width) * scrollRect.horizontalNormalizedPosition, 0,
            scrollTrans.rect.width, scrollTrans.rect.height);
        Debug.Log(cinematicTransform.anchoredPosition);

        // Only a tile lying wholly inside the window stops navigation, and a partly visible tile
        // becomes the target.
        if (scrollRectPos.x <= cinematicTransform.anchoredPosition.x && scrollRectPos.x + scrollRectPos.width >= cinematicTransform.anchoredPosition.x + cinematicTransform.rect.width) {
            Debug.Log("It's in, ignoring");
            navigating = false;
        }
        else {
            Debug.Log("It's out");
            navigating = true;
            navigationTarget = cinematicTransform;
        }
    }

    float GetHTargetDistance() {
        Rect scrollRectPos = new Rect((cinematicGridTrans.rect.width - scrollTrans.rect.width) * scrollRect.horizontalNormalizedPosition, 0,
            scrollTrans.rect.width, scrollTrans.rect.height);

        float diff1 = scrollRectPos.x - navigationTarget.anchoredPosition.x;
        float diff2 = (navigationTarget.anchoredPosition.x + navigationTarget.rect.width) - (scrollRectPos.x + scrollRectPos.width);

        float finalDiff = 0;
        // The left overflow wins; otherwise a right overflow is used, and zero once the tile fits.
        if (diff1 > 0) {
            finalDiff = -diff1;
        }
        else if (diff2 > 0) {
            finalDiff = diff2;
        }

        return finalDiff;
    }

    public void ScrollToFirst() {
        EventSystem.current.SetSelectedGameObject(containers[0].gameObject);
    }

    public void Update() {
        if (navigating) {
            float distance = GetHTargetDistance();
            // Velocity is ten times the remaining overflow, with the opposite sign, so a tile 50
            // units past the right edge gives -500 and scrolling slows as it closes in.
            scrollRect.velocity = new Vector2(-distance * 10f, 0f);
            if (Mathf.Abs(distance) < 1f) {
                navigating = false;
            }
        }
    }
}

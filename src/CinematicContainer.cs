/*
 * One tile of the cinematics gallery. It shows a cinematic's preview sprite from the shared
 * database and covers it with a lock overlay when the save doesn't mark it unlocked. It passes
 * selection and play requests to the owning scroll grid, which must assign itself to
 * cinematicScrollGrid.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.EventSystems;
using TMPro;

public class CinematicContainer : MonoBehaviour, ISelectHandler {
    public Image videoImage;
    public GameObject lockedGameobject;
    public TextMeshProUGUI text;
    public CinematicScrollGrid cinematicScrollGrid;

    int idx;

    bool unlocked;

    public void SetCinematic(int idx) {
        // Before a tile switches to another index, the asset it showed before is released.
        if (videoImage.sprite != null && this.idx != idx) {
            DataProvider.Instance.cinematicsDb.cinematics[this.idx].sprite.Dispose();
        }

        this.idx = idx;
        videoImage.sprite = DataProvider.Instance.cinematicsDb.cinematics[idx].sprite.GetAsset();

        unlocked = DataProvider.Instance.playerDb.saveGame.CheckCinematicUnlocked(idx);
        lockedGameobject.SetActive(!unlocked);
    }

    public void OnSelect(BaseEventData eventData) {
        Debug.Log(((RectTransform)transform).rect);
        cinematicScrollGrid.ScrollToCinematic((RectTransform)transform);
    }

    /// <summary>
    /// Locked tiles ignore the request, and the unlocked flag is only as current as the last
    /// SetCinematic call.
    /// </summary>
    public void PlayCinematic() {
        if (unlocked) {
            cinematicScrollGrid.PlayVideo(DataProvider.Instance.cinematicsDb.cinematics[idx].cinematic);
        }
    }
}

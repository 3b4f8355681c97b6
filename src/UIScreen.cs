/*
 * A screen shown and hidden by toggling its GameObject and CanvasGroup together. It remembers the
 * selected UI object across a hide so the next Show restores it, and it invokes onShow or onHide
 * afterwards. IsActive reports the last Show or Hide, which ScreenManager uses to decide what to
 * hide.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class UIScreen : MonoBehaviour {

    [SerializeField] bool isActive = false;

    public CanvasGroup canvasGroup;
    public UnityEvent onShow;
    public UnityEvent onHide;

    void Reset()
    {
        canvasGroup = GetComponent<CanvasGroup>();
    }
    public bool IsActive
    {
        get
        {
            return isActive;
        }
    }

    public GameObject lastSelectedObject;
    public virtual void Show()
    {
        isActive = true;
        gameObject.SetActive(true);
        canvasGroup.interactable = true;
        canvasGroup.blocksRaycasts = true;
        canvasGroup.alpha = 1;
        if (lastSelectedObject!=null)
        {
            EventSystem.current.SetSelectedGameObject(lastSelectedObject);
        }
        onShow.Invoke();
    }

    public virtual void Hide()
    {
        // Any selected object is cached, even one outside this screen; with nothing selected, the
        // previous cache is kept.
        if (EventSystem.current.currentSelectedGameObject!= null)
        {
            lastSelectedObject = EventSystem.current.currentSelectedGameObject;
        }
        //Cache selected object so we can restore it at the next Show event
        
        if (canvasGroup.interactable)
        {
            // Selection is cleared only if the group was interactable, so not while the options
            // panel has locked it.
            EventSystem.current.SetSelectedGameObject(null);
        }
        isActive = false;
        canvasGroup.interactable = false;
        canvasGroup.blocksRaycasts = false;
        canvasGroup.alpha = 0;
        gameObject.SetActive(false);
        onHide.Invoke();
    }

    void DisableSelf()
    {
        StartCoroutine(DisableSelfCo());
    }

    IEnumerator DisableSelfCo()
    {
        yield return new WaitForSeconds(0.05f);
        gameObject.SetActive(false);
    }
}

/*
 * Keeps one UIScreen visible among those under this object: Start deactivates them all and shows
 * defaultScreen, and SetScreen hides every active screen before showing the chosen one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScreenManager : MonoBehaviour {

    public UIScreen defaultScreen;
    UIScreen[] screens;

    // Use this for initialization
    void Start()
    {
       
        // Without includeInactive, only screens active at Start are found and managed.
        screens = GetComponentsInChildren<UIScreen>();
        for (int i = 0; i < screens.Length; i++)
        {
            screens[i].gameObject.SetActive(false);
        }
        SetScreen(defaultScreen);
    }

    
    public void SetScreen(UIScreen screen)
    {
        StartCoroutine(SetScreenCo(screen));
    }

    public void SetScreen(int screenIdx)
    {
        StartCoroutine(SetScreenCo(screens[screenIdx]));
    }

    public IEnumerator SetScreenCo(UIScreen screen)
    {
        for (int i = 0; i < screens.Length;i++)
        {
            if (screens[i].IsActive)
            {
                screens[i].Hide();
            }
        }

        // A null screen leaves all screens hidden; a chosen screen that was active is hidden and
        // then shown again.
        if (screen != null)
        {
            screen.Show();
        }

        yield return null;
        
    }
}

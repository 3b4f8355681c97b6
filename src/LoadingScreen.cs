/*
 * Shows a level's artist, title and description while its scene loads in the background, and holds
 * the scene back until the player taps. LoadLevel switches to this screen and starts the load with
 * activation turned off. Update swaps the loading text for the tap button once loading is nearly
 * done. ProceedToLevel plays the transition animations and then lets the scene activate.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using Rewired;

public class LoadingScreen : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, and cleared in OnDestroy only if it still points to this object, so a newer
    /// instance is not wiped.
    /// </summary>
    static LoadingScreen _instance;
    public int selfViewIdx;
    public ScreenManager topScreenManager;
    public TextMeshProUGUI loadingText;
    public Button tapButton;
    public TextMeshProUGUI levelText;
    public TextMeshProUGUI descriptionText;
    public Animator blackPartAnimator;
    public Animator descriptionAnimator;
    AsyncOperation loadOperation;
    int levelIdx;


    public static LoadingScreen Instance
    {
        get
        {
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        // Nightmare is reset to false on every start until SetNightmare changes it.
        DataProvider.Instance.persistentData.nightmare = false;
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }

    public void UpdateSelectedLevelIdx(int idx)
    {
        this.levelIdx = idx;
    }

    public void SetNightmare(bool newValue)
    {
        DataProvider.Instance.persistentData.nightmare = newValue;
    }

    public void LoadLevel()
    {
        // Uses the index from UpdateSelectedLevelIdx, or 0 if it was never called.
        var levelData = DataProvider.Instance.levelDb.levels[levelIdx];
        levelText.text = levelData.musicArtist + '\n' + levelData.musicTitle;
        descriptionText.text = levelData.description;
        loadingText.gameObject.SetActive(true);
        tapButton.gameObject.SetActive(false);

        GetComponentInParent<ScreenManager>().SetScreen(selfViewIdx);
        loadOperation = SceneManager.LoadSceneAsync(levelData.sceneName);
        // With activation off, Unity stops progress at 0.9 and keeps the loaded scene waiting
        // until the flag is set.
        loadOperation.allowSceneActivation = false;
    }

    void Update()
    {
        // This stays true every frame after 0.9, so Select runs repeatedly until ProceedToLevelCo
        // clears the operation.
        if (loadOperation != null && loadOperation.progress >= 0.9f)
        {
            loadingText.gameObject.SetActive(false);
            tapButton.gameObject.SetActive(true);
            tapButton.Select();
        }
    }

    public void ProceedToLevel()
    {
        StartCoroutine(ProceedToLevelCo());
    }

    public IEnumerator ProceedToLevelCo()
    {
        descriptionAnimator.SetTrigger("Start");
        blackPartAnimator.SetTrigger("Start");
        yield return new WaitForSeconds(0.5f);
        // Activation waits for the 0.5-second transition; clearing the operation stops Update from
        // touching the button, and a second tap's coroutine from using it.
        if (loadOperation != null)
            loadOperation.allowSceneActivation = true;
        loadOperation = null;
    }
}

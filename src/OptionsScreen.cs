/*
 * Runs a settings panel that edits a working copy of the game settings, previews some changes live
 * and then either saves them or rolls back. Awake lists the screen's resolutions, and Start builds
 * one OptionsRow per entry of the option table. ShowOptions snapshots the current settings,
 * rebinds the rows, locks the other interactable canvas groups and fades the panel in. While the
 * panel is interactable, any player's cancel restores the snapshot and submit saves the copy; both
 * then fade the panel out and unlock those groups.
 */
using Rewired;
using Rewired.Integration.UnityUI;
using UnityEngine.Audio;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.AccessControl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
public class OptionsScreen : MonoBehaviour
{
#region Singleton
    /// <summary>
    /// Set in Start rather than Awake, so Instance is null until this component's first frame;
    /// cleared again in OnDestroy.
    /// </summary>
    static OptionsScreen _instance;
    public static OptionsScreen Instance
    {
        get
        {
            return _instance;
        }
    }
#endregion

    public GameObject OptionRowPrefab;
    public CanvasGroup canvasGroup;
    public float animateSpeed;    
    public Transform optionsList;
    
    float targetAlpha;
    List<OptionsRow> rows = new List<OptionsRow>();    
    private string[] onOffOptions = new string[] { "off", "on" };
    private string[] antialiasingOptions = new string[] { "off", "FXAA II", "FXAA III", "FXAA I A", "FXAA I B", "NFAA", "SSAA", "DLAA" }; 
    /// <summary>
    /// Replaced in Awake by the list of screen resolutions, so rows never show these two entries.
    /// </summary>
    private string[] resOptions = new string[] { "normal", "half" };

    /// <summary>
    /// The language row stores these strings in the settings and passes them to the translation
    /// provider as locales; their order fixes each language's row index.
    /// </summary>
    private string[] languageOptions = new string[] { "en-US", "mk-MK", "es-ES", "de-DE", "it-IT", "ru-RU", "se-SE", "pt-PT", "fr-FR", "zh-CH", };

    private Settings[] settingLevels = new Settings[] {
        //lvl1
        new Settings {
            shafts = false,
            dof = false,
            antialiasing = 0,
            resolution = 1,
        },

        //lvl2
        new Settings {
            shafts = true,
            dof = false,
            antialiasing = 0,
            resolution = 0,
        },

         //lvl3
        new Settings {
            shafts = true,
            dof = true,
            antialiasing = 0,
            resolution = 0,
        }
    };
    /// <summary>
    /// Rebuilt on every RefreshRowsData call; entry i feeds the row at index i, so rows and this
    /// table must keep the same order.
    /// </summary>
    OptionData[] options;
    GameObject lastSelected;
    /// <summary>
    /// Groups that were interactable when the panel opened, which HideOptionsCo makes interactable
    /// again.
    /// </summary>
    CanvasGroup[] enabledCanvases;


    Settings oldSettings;
    Settings newSettings;

    private void BuildResolutionList()
    {
        List<string> resolutions = new List<string>();
        for (int i = 0; i < Screen.resolutions.Length;i++)
        {
            // Each entry reads like 1920x1080 @60Hz; a stored resolution index points into this
            // list, so it shifts if the reported list changes.
            resolutions.Add(Screen.resolutions[i].width + "x" + Screen.resolutions[i].height + " @" + Screen.resolutions[i].refreshRate + "Hz");
        }
        resOptions = resolutions.ToArray();
    }
    private void Awake()
    {
        BuildResolutionList();
    }
    // Use this for initialization
    void Start ()
    {
         newSettings = DataProvider.Instance.settingsDb.settings;
         // Called while rows is still empty, so it only fills options; the loop below then makes
         // one row per option in table order.
         RefreshRowsData();
         for (int i = 0; i < options.Length; i++)
         {
             GameObject row = Instantiate(OptionRowPrefab);
             OptionsRow rowComponent = row.GetComponent<OptionsRow>();
             rowComponent.optionData = options[i];
             rows.Add(rowComponent);

             row.transform.SetParent(optionsList, false);
         }
         _instance = this;
    }

    protected void Update()
    {
        // Input is read only while the panel is interactable, which ShowOptionsCo turns on and
        // HideOptionsCo turns off.
        if (canvasGroup.interactable)
        {
            // Searched every frame; the module supplies the action ids for cancel and submit, and
            // every player is checked against them.
            var input = GameObject.FindObjectOfType<RewiredStandaloneInputModule>();
            for (int i = 0; i < ReInput.players.AllPlayers.Count;i++)
            {
                if (ReInput.players.AllPlayers[i].GetButtonDown(input.cancelButton))
                {
                    Cancel();
                    HideOptions();      
                }
     

                // Submit is ignored while the panel's alpha is still exactly 0, as on a frame
                // before the fade-in has moved.
                if (ReInput.players.AllPlayers[i].GetButtonDown(input.submitButton) && canvasGroup.alpha!=0)
                {
                    Save();
                    HideOptions(); 
                }

              
            }
        }
    }
    private void RefreshRowsData()
    {
        // A stored language missing from languageOptions shows as index 0 (en-US), without
        // changing newSettings.language until that row is changed.
        int languageIdx = System.Array.IndexOf(languageOptions, newSettings.language);
        if (languageIdx < 0)
        {
            languageIdx = 0;
        }

        options = new OptionData[]{
              new OptionData()
              {
                  optionName = "resolution",
                  optionKeys = resOptions,
                  currentSelectionIdx = newSettings.resolution,
                  responseAction = ChangeResolution
              },
              
              new OptionData()
              {
                  optionName = "music",
                  optionType = OptionType.FLOAT,
                  currentValue = newSettings.musicVolume,
                  floatAction = ChangeMusicVolume
              },

               new OptionData()
              {
                  optionName = "sfx",
                  optionType = OptionType.FLOAT,
                  currentValue = newSettings.sfxVolume,
                  floatAction = ChangeSfxVolume
              },
              
              new OptionData()
              {
                  optionName = "fullscreen",
                  optionKeys = onOffOptions,
                  currentSelectionIdx = newSettings.fullscreen ? 1 : 0,
                  responseAction = ChangeFullscreenSettings
              },

              new OptionData()
              {
                  optionName = "vsync",
                  optionKeys = onOffOptions,
                  currentSelectionIdx = newSettings.vsync ? 1 : 0,
                  responseAction = ChangeVsyncSettings
              },

               new OptionData()
              {
                  optionName = "antialiasing",
                  optionKeys = antialiasingOptions,
                  currentSelectionIdx = newSettings.antialiasing,
                  responseAction = ChangeAASettings
              },

              new OptionData()
              {
                  optionName = "shafts",
                  optionKeys = onOffOptions,
                  currentSelectionIdx = newSettings.shafts ? 1 : 0,
                  responseAction = ChangeShafts
              },

              new OptionData()
              {
                  optionName = "language",
                  optionKeys = languageOptions,
                  currentSelectionIdx = languageIdx,
                  responseAction = ChangeLanguage
              },
          };

        // Rebinds the existing rows in order and redraws their values; this needs no more rows
        // than options.
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].optionData = options[i];
            rows[i].RefreshValue();
        }
    }

    private void ChangeMusicVolume(float value)
    {
        Debug.Log("Changing music vol");
        newSettings.musicVolume = value;
        PropertyUpdated();
    }
    private void ChangeSfxVolume(float value)
    {
        Debug.Log("Changing sfx vol");
        newSettings.sfxVolume = value;
        PropertyUpdated();
    }

    private void ChangeVsyncSettings(int idx)
    {
        newSettings.vsync = (idx > 0);
        
    }

    private void ChangeFullscreenSettings( int idx)
    {
        newSettings.fullscreen = (idx > 0);
        
    }

    private void ChangeResolution(int idx)
    {
        newSettings.resolution = idx;
        
    }

    private void ChangeAASettings(int idx)
    {
        newSettings.antialiasing = idx;
        PropertyUpdated();
    }

    private void ChangeShafts(int idx)
    {
        newSettings.shafts = (idx > 0);
        PropertyUpdated();
    }

    private void ChangeDof(int idx)
    {
        newSettings.dof = (idx > 0);
     
        PropertyUpdated();
    }

    private void ChangeLanguage(int idx)
    {
        newSettings.language = languageOptions[idx];
        SetLanguage(newSettings.language);
    }

    /// <summary>
    /// Pushes the working copy into settingsDb and calls UpdateSettings but not Save. Music, sfx,
    /// antialiasing and shafts go through here, while resolution, fullscreen and vsync only change
    /// newSettings until Save.
    /// </summary>
    private void PropertyUpdated()
    {
        var settingsDb = DataProvider.Instance.settingsDb;
        settingsDb.settings = newSettings;
        settingsDb.UpdateSettings();
    }

    /// <summary>
    /// Puts the snapshot back in settingsDb and calls UpdateSettings, undoing live previews and the
    /// previewed locale; nothing is saved.
    /// </summary>
    private void Cancel()
    {
        TranslationProvider.Instance.SetLocale(oldSettings.language);
        var settingsDb = DataProvider.Instance.settingsDb;
        settingsDb.settings = oldSettings;
        settingsDb.UpdateSettings();
    }

    public void Save()
    {
        var settingsDb = DataProvider.Instance.settingsDb;
        settingsDb.settings = newSettings;
        TranslationProvider.Instance.SetLocale(newSettings.language);
        settingsDb.Save();
    }
    private void UpdateRows()
    {
    }

    #region Unsubscribe events
    private void OnDestroy()
    {          
        _instance = null;
    }
    #endregion

    #region Save options state

    public void ShowOptions()
    {
        StartCoroutine(ShowOptionsCo());
    }

    IEnumerator ShowOptionsCo()
    {
        yield return new WaitForEndOfFrame();
        oldSettings = DataProvider.Instance.settingsDb.settings;
        // oldSettings holds the current settings object for Cancel, while edits go to the
        // ShallowCopy result.
        newSettings = DataProvider.Instance.settingsDb.settings.ShallowCopy();
        RefreshRowsData();
        
        // Collected before this panel turns interactable, then disabled so other screens ignore
        // input until the panel closes.
        enabledCanvases = GameObject.FindObjectsOfType<CanvasGroup>().Where(x => x.interactable == true).ToArray();
        
        for (int i = 0; i < enabledCanvases.Length;i++)
        {
            enabledCanvases[i].interactable = false;
        }

        // Remembered so HideOptionsCo can hand selection back to whatever was selected outside the
        // panel.
        lastSelected = EventSystem.current.currentSelectedGameObject;
        LTDescr alpha = LeanTween.alphaCanvas(canvasGroup, 1, 0.3f);
        // Unscaled time lets the 0.3 s fade run even with Time.timeScale at 0.
        alpha.setIgnoreTimeScale(true);
        canvasGroup.blocksRaycasts = true;
        canvasGroup.interactable = true;
        rows[0].Select();
    }

    public void HideOptions()
    {     
        StartCoroutine(HideOptionsCo());
    }

    IEnumerator HideOptionsCo()
    {
        EventSystem.current.SetSelectedGameObject(lastSelected);
        LTDescr alpha = LeanTween.alphaCanvas(canvasGroup, 0, 0.3f);
        alpha.setIgnoreTimeScale(true);
        canvasGroup.blocksRaycasts = false;
        // Turned off at once so Update stops reading cancel and submit.
        canvasGroup.interactable = false;
        // The other groups become interactable only at the end of the frame, so during the frame
        // of the closing press they still read as locked.
        yield return new WaitForEndOfFrame();
        for (int i = 0; i < enabledCanvases.Length; i++)
        {
            enabledCanvases[i].interactable = true;
        }
    }
    #endregion

    public void SetLanguage(string locale)
    {
        TranslationProvider.Instance.SetLocale(locale);
    }

    /// <summary>
    /// Unlike cancel and submit in Update, these public wrappers do not hide the panel.
    /// </summary>
    public void CancelOptions()
    {
        Cancel();
    }

    public void SaveOptions()
    {
        Save();
    }
}

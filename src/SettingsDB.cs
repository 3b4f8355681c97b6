/*
 * Reads the options from a JSON file, or builds defaults that pick the last listed screen
 * resolution. It pushes them to the screen, vsync, the audio mixer and the image-effect components
 * found in the loaded scene. The sceneLoaded handler reapplies them after every scene load,
 * because newly loaded cameras bring their own effect components. Save applies and then writes.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The player's options, kept as JSON under the persistent data path; applied on start, after each
/// scene load and whenever UpdateSettings is called.
/// </summary>
public class SettingsDB : MonoBehaviour
{
    public Settings settings;

    static string SettingsPath { get { return Serialization.PersistentLocationFile("options.json"); } }

    void Awake()
    {
        if (File.Exists(SettingsPath))
        {
            settings = JsonConvert.DeserializeObject<Settings>(File.ReadAllText(SettingsPath));
        }
        else
        {
            settings = new Settings { resolution = Screen.resolutions.Length - 1 };
        }
        SceneManager.sceneLoaded += (scene, mode) => UpdateSettings();
    }

    void Start()
    {
        UpdateSettings();
    }

    /// <summary>
    /// Applies the settings without writing them.
    /// </summary>
    public void UpdateSettings()
    {
        // The clamp guards a stored index that no longer fits the display's list, e.g. a saved 12
        // with 8 modes gives mode 7.
        var res = Screen.resolutions[Mathf.Clamp(settings.resolution, 0, Screen.resolutions.Length - 1)];
        Screen.SetResolution(res.width, res.height, settings.fullscreen);
        QualitySettings.vSyncCount = settings.vsync ? 1 : 0;
        AudioMixer mixer = DataProvider.Instance.soundDb.soundsMixer.audioMixer;
        mixer.SetFloat("musicVolume", ToDecibels(settings.musicVolume));
        mixer.SetFloat("sfxVolume", ToDecibels(settings.sfxVolume));
        foreach (var shafts in FindObjectsOfType<SunShafts>())
        {
            shafts.enabled = settings.shafts;
        }
        foreach (var dof in FindObjectsOfType<DepthOfField>())
        {
            dof.enabled = settings.dof;
        }
        foreach (var aa in FindObjectsOfType<Antialiasing>())
        {
            aa.enabled = settings.antialiasing > 0;
            // 0 turns antialiasing off, and higher values pick mode value minus one: 1 gives mode
            // 0 and 3 gives mode 2.
            aa.mode = (AAMode)Mathf.Max(0, settings.antialiasing - 1);
        }
    }

    public void Save()
    {
        UpdateSettings();
        File.WriteAllText(SettingsPath, JsonConvert.SerializeObject(settings));
    }

    static float ToDecibels(float volume)
    {
        // Linear volume to mixer decibels: 1 gives 0 dB, 0.5 about -6 dB and 0.1 gives -20 dB.
        // Anything at or under 0.0001 is held at -80 dB, the same value the log gives there, which
        // also keeps zero out of the log.
        return volume <= 0.0001f ? -80f : 20f * Mathf.Log(volume, 10f);
    }
}

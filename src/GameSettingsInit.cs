/*
 * Loads player settings from a persistent file, shows them on UI toggles and a quality slider, and
 * writes the UI state back when SaveData is called. Start must run first: it loads or creates the
 * settings, records the screen size once, and fills the controls. SaveData scales that screen size
 * by the quality value, applies the result to the screen and saves the file. The settings object
 * and the screen size are static, so every instance shares them and they outlive scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Serialization;
using Assets.Scripts.Common;
using UnityEngine.Audio;

public class GameSettingsInit : MonoBehaviour {

	public static GameSettingsInit instance;

	public static GameSettings settings;
	/// <summary>
	/// Static and nullable, so the screen size is captured only on the first Start of the session
	/// and later Starts keep it.
	/// </summary>
	static Resolution? nativeResolution;
	[Header("General settings")]
	public Toggle vibrationToggle;
	public Toggle isDebugToggle;

	[Header("Graphics")]
	public Slider qualitySlider;
	public Toggle chromeAbberationToggle;
	public Toggle shakeToggle;
	

	void Start()
	{
		instance = this;		

		Load();

		print("Native resolution");
		if(!nativeResolution.HasValue)
		{
			nativeResolution = Screen.currentResolution;
		}

		print(nativeResolution.Value.width + "x" + nativeResolution.Value.height);
		
		InitializeSettings();


        print(settings.RenderResolution);




	}

	void InitializeSettings()
	{
		qualitySlider.value = settings.Quality;
		shakeToggle.isOn = settings.Shake;
		vibrationToggle.isOn = settings.Vibration;
		isDebugToggle.isOn = settings.IsDebugMode;
	}

	public void SaveData()
	{
		settings.Quality = qualitySlider.value;
		settings.Shake = shakeToggle.isOn;
		settings.Vibration = vibrationToggle.isOn;
		settings.IsDebugMode = isDebugToggle.isOn;

		// Example: 1920x1080 at Quality 0.5 gives 960x540; the int cast truncates, so 1366 at 0.75
		// gives 1024 rather than 1024.5.
		settings.RenderResolution = new Dimension
        (
             (int)(nativeResolution.Value.width * settings.Quality),
             (int)(nativeResolution.Value.height * settings.Quality)
        );
		
		ApplySettings();
		Save();
	}

	void ApplySettings()
	{
		
		// Scales the native size read at start, as SaveData does.
		Screen.SetResolution((int)(nativeResolution.Value.width * settings.Quality), (int)(nativeResolution.Value.height * settings.Quality), Screen.fullScreen);
	}
	
	public static void Save()
	{
		
		Serialization.SaveData<GameSettings>(Serialization.PersistentLocationFile("settings.bin"), settings);
	}

	public static void Load()
	{		
		// When nothing can be loaded (null), defaults are built and written at once, so the file
		// exists on the next run.
		settings = Serialization.LoadData<GameSettings>(Serialization.PersistentLocationFile("settings.bin"));
		if(settings == null)
		{
			settings = new GameSettings();
			Save();
			print("Settings created!");			
		}
		else
		{
			print("Settings loaded!");
		}
	}

	public bool getDebugMode()
	{
		return settings.IsDebugMode;
	}


}


[System.Serializable]
public class GameSettings
{
	
		
	/// <summary>
	/// Excluded from serialization, so it is not stored in the settings file.
	/// </summary>
	[System.NonSerialized]
	public Resolution NativeResolution;

	/// <summary>
	/// Defaults are full quality, all effects on and a render size equal to the current screen;
	/// IsDebugMode stays at its default, false.
	/// </summary>
	public GameSettings()
	{	
		Quality = 1;
		ChromeAbberation = true;
		Shake = true;
		Vibration = true;
		NativeResolution = Screen.currentResolution;
		RenderResolution = new Dimension(NativeResolution.width, NativeResolution.height);
	}

	
	public Dimension RenderResolution {get; set;}

	public float Quality { get; set; }

	public bool ChromeAbberation { get; set; }

	public bool Shake { get; set; }

	public bool Vibration {get; set;}

	public bool IsDebugMode {get; set;}
}

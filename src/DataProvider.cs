/*
 * Keeps one long-lived instance that holds references to the game's data assets and components.
 * The first instance registers itself and survives scene loads. A fresh PersistentData is created
 * for that instance.
 */
using UnityEngine;

public class PersistentData
{
	public bool nightmare = false;
}

public class DataProvider : MonoBehaviour
{
    //Components
    public SkinDB skinDb;
    public LevelDB levelDb;
    public PlayerDB playerDb;
    public TranslationDB translationDb;
    public LanguagesDB languagesDb;
    public SoundDB soundDb;
    public ColorDB colorDb;
    public SettingsDB settingsDb;
    public MaterialMappingDB materialMappingDb;
    public ButtonIconDB buttonIconDb;
    public CinematicsDB cinematicsDb;

    //NonPersistent data
    [HideInInspector]
    public PersistentData persistentData;

    static DataProvider _instance;

    //Accessors
    public static DataProvider Instance { get { return _instance; } }

    void Awake()
    {
        // A later copy destroys its own GameObject, so the first registered instance stays the one
        // reached through Instance.
        if (_instance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            _instance = this;
            persistentData = new PersistentData();
            DontDestroyOnLoad(this);
        }
    }

    public void OnDisable()
    {
    }

    public void OnDestroy()
    {
    }

    public void ClearSave()
    {
        playerDb.ClearSave();
    }

    public void CleanShutdown () {		

        Application.Quit();
    }
}

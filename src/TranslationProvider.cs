using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Kept across scenes: gives each key's text in the current locale and tells listeners when the
/// locale changes.
/// </summary>
public class TranslationProvider : MonoBehaviour
{
    public const string FallbackLocale = "en-US";

    public static TranslationProvider Instance { get; private set; }

    public UnityEvent localeChangeEvent;

    string locale;

    string Locale { get { return locale ?? DataProvider.Instance.settingsDb.settings.language; } }

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void SetLocale(string newLocale)
    {
        locale = newLocale;
        localeChangeEvent.Invoke();
    }

    /// <summary>
    /// Falls back to the English text, then to the key itself.
    /// </summary>
    public string GetTranslation(string key)
    {
        var db = DataProvider.Instance.translationDb.translations;
        Dictionary<string, string> texts;
        string text;
        if (db.TryGetValue(Locale, out texts) && texts.TryGetValue(key, out text))
        {
            return text;
        }
        if (db.TryGetValue(FallbackLocale, out texts) && texts.TryGetValue(key, out text))
        {
            return text;
        }
        return key;
    }
}

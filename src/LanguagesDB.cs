/*
 * Holds, as an asset, a list of languages, each pairing an English name and short code with a
 * SystemLanguage.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class LanguageData
{
    public string englishFull;
    public string shortCode;
    public SystemLanguage systemLanguage;
}

public class LanguagesDB : ScriptableObject
{
    public List<LanguageData> languages;
}

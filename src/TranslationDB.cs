using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts by locale, then by key.
/// </summary>
public class TranslationDB : ScriptableObject
{
    public Dictionary<string, Dictionary<string, string>> translations;
}

/*
 * Pairs a set of materials with a suffix string, serialized for inspector editing.
 */
using UnityEngine;

[System.Serializable]
public class MaterialMapping
{
    public Material[] materials;
    public string colorExtra;
}

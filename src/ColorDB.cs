/*
 * Looks up colors by name from an inspector-set list, falling back to white when no name matches
 * exactly.
 */
using UnityEngine;
using System.Linq;


[System.Serializable]
public class ColorData
{
    public string name;
    public Color color;
}

public class ColorDB : MonoBehaviour
{
    public ColorData[] colorData;

    public Color GetColor(string color)
    {
        var c = colorData.FirstOrDefault(x => x.name == color);
        if(c == null)
        {
            return Color.white;
        }

        return c.color;
    }
    public Color GetPredefinedColor(PredefinedColor color, string extra)
    {
        // The key is the enum value's name with extra appended, e.g. a value X with extra "Dark"
        // looks up "XDark".
        string val = color.ToString() + extra;
        return GetColor(val);
    }
}

using UnityEngine;

/// <summary>
/// The armors and trails a player can wear.
/// </summary>
public class SkinDB : ScriptableObject
{
    public OdiumPart[] armors;
    public OdiumPart[] trails;

    public OdiumPart GetSkin(SkinType type, int idx)
    {
        return type == SkinType.Armor ? armors[idx] : trails[idx];
    }
}

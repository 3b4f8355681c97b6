/// <summary>
/// One skin: the part spawned on the player and its picture in the customize menu.
/// </summary>
[System.Serializable]
public class OdiumPart
{
    public NonPreloadAssetGameObject prefab;
    public NonPreloadAssetSprite spritePrefab;
}

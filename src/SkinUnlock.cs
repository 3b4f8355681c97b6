/// <summary>
/// A skin a level gives away; Unlock is true only the first time.
/// </summary>
[System.Serializable]
public class SkinUnlock
{
    public SkinType skinType;
    public int skinIdx;

    public bool Unlock()
    {
        return DataProvider.Instance.playerDb.saveGame.UnlockSkin(skinType, skinIdx);
    }
}

/// <summary>
/// The two kinds of skin part.
/// </summary>
public enum SkinType
{
    Armor,
    Trail
}

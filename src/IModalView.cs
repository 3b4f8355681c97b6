/// <summary>
/// A view shown modally over the menus.
/// </summary>
public interface IModalView
{
}

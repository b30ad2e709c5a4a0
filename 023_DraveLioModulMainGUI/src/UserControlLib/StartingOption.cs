namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// The options the project view starts with; the views hold one and read none of it yet.
    /// </summary>
    internal class StartingOption
    {
    }
}

/*
 * Declares an empty internal class with no fields, properties or methods.
 */
namespace DraveLio.Modul.MainGUI.HockeyApp
{
    internal class HockeyAppUtils
    {
    }
}

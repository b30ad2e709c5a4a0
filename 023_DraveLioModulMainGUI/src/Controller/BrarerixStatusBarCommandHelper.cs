/*
 * Declares an empty internal helper class that has no members.
 */
namespace DraveLio.Modul.MainGUI.Controller
{
    internal class BrarerixStatusBarCommandHelper
    {
    }
}

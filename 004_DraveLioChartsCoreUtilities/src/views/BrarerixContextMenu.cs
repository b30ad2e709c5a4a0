/*
 * Context menu type that adds no behaviour to the base menu.
 */
using System.Windows.Controls;

namespace DraveLio.Charts.Core.Utilities.views
{
    public class BrarerixContextMenu : ContextMenu
    {
    }
}

/*
 * Menu item type that adds no behaviour to the base item.
 */
using System.Windows.Controls;

namespace DraveLio.Charts.Core.Utilities.views
{
    public class BrarerixMenuItem : MenuItem
    {
    }
}

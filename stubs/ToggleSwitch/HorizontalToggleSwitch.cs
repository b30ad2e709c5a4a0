// Stands in for ToggleSwitch.HorizontalToggleSwitch: an on/off switch, here the WPF toggle button
// with its IsChecked, Checked and Unchecked.
using System.Windows.Controls.Primitives;

namespace ToggleSwitch
{
    public class HorizontalToggleSwitch : ToggleButton
    {
    }
}

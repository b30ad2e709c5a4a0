using System.Windows;
using System.Windows.Controls;

namespace DraveLio.UIs.Interfaces.Controls
{
    /// <summary>
    /// Tool tip of the status bar's USB connection text.
    /// </summary>
    public class ToolTipUI : UserControl
    {
        public ToolTipUI()
        {
            Content = new TextBlock { Text = DraveLio.Core.Resources.Resources.TextUSBToolTipTitle, FontWeight = FontWeights.Bold, Margin = new Thickness(4) };
        }
    }
}

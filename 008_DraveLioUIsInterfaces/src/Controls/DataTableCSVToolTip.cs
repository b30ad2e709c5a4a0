using System.Windows;
using System.Windows.Controls;

namespace DraveLio.UIs.Interfaces.Controls
{
    /// <summary>
    /// Tool tip of the data table export bar: what the export to a CSV file does.
    /// </summary>
    public class DataTableCSVToolTip : UserControl
    {
        public DataTableCSVToolTip()
        {
            var panel = new StackPanel { Margin = new Thickness(4) };
            panel.Children.Add(new TextBlock { Text = DraveLio.Core.Resources.Resources.TextDataTableExportTitle, FontWeight = FontWeights.Bold });
            panel.Children.Add(new TextBlock { Text = DraveLio.Core.Resources.Resources.TextDataTableExportDescription, TextWrapping = TextWrapping.Wrap, MaxWidth = 300, Margin = new Thickness(0, 4, 0, 0) });
            Content = panel;
        }
    }
}

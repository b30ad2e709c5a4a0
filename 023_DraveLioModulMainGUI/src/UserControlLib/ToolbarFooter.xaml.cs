/*
 * Code-behind for a footer toolbar control that builds its XAML layout, then gives it a new view
 * model.
 */
using System.Windows;
using System.Windows.Controls;
using SharpVectors.Converters;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// Interaction logic for ToolbarFooter.xaml
    /// </summary>
    public partial class ToolbarFooter : UserControl
    {
        public ToolbarFooter()
        {
            InitializeComponent();
            // Each control instance gets its own ToolbarFooterViewModel as the data-binding
            // source.
            this.DataContext = new ToolbarFooterViewModel();
        }
    }
}

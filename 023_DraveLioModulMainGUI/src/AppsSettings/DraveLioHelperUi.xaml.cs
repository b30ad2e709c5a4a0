/*
 * Code-behind for a XAML user control whose constructor only loads the markup-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace DraveLio.Modul.MainGUI.AppsSettings
{
    /// <summary>
    ///     Interaktionslogik für DraveLioHelperUi.xaml
    /// </summary>
    public partial class DraveLioHelperUi : UserControl
    {
        public DraveLioHelperUi()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for a top-bar user control whose constructor only loads its XAML layout through
 * InitializeComponent.
 */
namespace DraveLio.Extension.Utilities.Formular
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for UITopBarBrarerixDevice.xaml
    /// </summary>
    public partial class UITopBarBrarerixDevice : UserControl
    {
        public UITopBarBrarerixDevice()
        {
            InitializeComponent();
        }
    }
}

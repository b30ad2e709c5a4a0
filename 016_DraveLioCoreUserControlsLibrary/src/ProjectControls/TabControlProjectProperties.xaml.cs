/*
 * Code-behind for a XAML tab control of project properties that only loads its markup; the XAML
 * defines the layout.
 */
using UserControl = System.Windows.Controls.UserControl;


namespace DraveLio.Core.UserControls.Library.ProjectControls
{
    /// <summary>
    /// Interaction logic for TabControlProjectProperties.xaml
    /// </summary>
    public partial class TabControlProjectProperties : UserControl
    {
        public TabControlProjectProperties()
        {
            this.InitializeComponent();
        }
    }

}

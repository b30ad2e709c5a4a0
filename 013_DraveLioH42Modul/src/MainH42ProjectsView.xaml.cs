/*
 * Hosts the H42 projects view and gives it a new view model as its data context.
 */
namespace DraveLio.H42.Modul
{
    using System.Windows.Controls;
  
    /// <summary>
    /// Interaction logic for MainH42ProjectsView.xaml
    /// </summary>
    public partial class MainH42ProjectsView : UserControl
    {
        #region constructor(s)

        public MainH42ProjectsView()
        {
            this.InitializeComponent();

            // Set after InitializeComponent, so bindings declared in the markup resolve against
            // this view model.
            this.DataContext = new MainH42ProjectsViewViewModel();
        }

        #endregion constructor(s)
    }
}

namespace DraveLio.H42.Modul
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for MainBlueSeriesProjectsUI.xaml: the workspace of the Blue-series serial
    /// devices (ribbon above the project/charge tree), opened by the navigation service.
    /// </summary>
    public partial class MainBlueSeriesProjectsUI : UserControl
    {
        public MainBlueSeriesProjectsUI()
        {
            this.InitializeComponent();

            // The load/unload commands restore and save the application states.
            this.DataContext = new MainBlueSeriesProjectsUIViewModel();
        }
    }
}

using System.Windows.Controls;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.UIControls;
using DraveLio.Interfaces.V1.Utilities;

namespace DraveLio.Modul.MainGUI.AppsSettings.OptionsModel
{
    /// <summary>
    /// Interaction logic for AppDocumentation.xaml
    /// </summary>
    public partial class AppDocumentation : UserControl, IViewUI
    {
        /// <summary>
        /// Page for choosing whether the documentation opens through an HTTP URL or a local URL.
        /// </summary>
        private ViewModelAppSettings _viewModelAppSettings;
        public AppDocumentation()
        {
            InitializeComponent();
        }
        public AppDocumentation(ViewModelAppSettings viewModelAppSettings):this()
        {
            _viewModelAppSettings = viewModelAppSettings;
        }

         private void radioButtonEmbeddedBrowser_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // The choice is stored under the "OpenDraveLioDocumentationMode" key in the shared
            // options settings, and a later choice replaces an earlier one.
            AppDataContext.ListeOfKeyValuesPairOptionsSettings["OpenDraveLioDocumentationMode"] = EDraveLioOpenMode.LOCAL_URL;
        }

        private void radioButtonOpenWebbrowser_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            AppDataContext.ListeOfKeyValuesPairOptionsSettings["OpenDraveLioDocumentationMode"] = EDraveLioOpenMode.HTTP_URL;
        }
    }
}

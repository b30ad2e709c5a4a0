using System.Windows;

namespace DraveLio.Modul.MainGUI.ViewsCh17SdCard
{
    /// <summary>
    /// Picks the images to delete from the CH17's SD card; OK closes with a true result.
    /// </summary>
    public partial class WindowDeleteSdCardImages : Window
    {
        public WindowDeleteSdCardImages()
        {
            InitializeComponent();
            var viewModel = new WindowDeleteSdCardImagesViewModel();
            viewModel.Initialize();
            DataContext = viewModel;
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as WindowDeleteSdCardImagesViewModel)?.UpdateItemSelected();
        }
    }
}

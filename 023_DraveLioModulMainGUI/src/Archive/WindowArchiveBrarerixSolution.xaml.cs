using System.Windows;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.UIs.Interfaces;

namespace DraveLio.Core.UserControls.Library.Application
{
    /// <summary>
    /// Lists the archived solutions (read from the archive folder when the window opens); OK with
    /// one selected closes with a true result, the selection standing in the archive list.
    /// </summary>
    public partial class WindowArchiveBrarerixSolution : Window
    {
        public WindowArchiveBrarerixSolution()
        {
            InitializeComponent();
            Owner = DialogViewsState.MainWindow;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            var archiveService = DialogIoc.Instance.Resolve<IBrarerixAppArchiveService>();
            Loaded += async (sender, args) =>
            {
                await archiveService.ReadZipFilesWithoutUnzippedAsync();
                DataContext = archiveService.UnzippedBrarerixApp;
            };
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            if (listArchives.SelectedItem != null)
            {
                DialogResult = true;
            }
        }
    }
}

/*
 * A window, owned by and centered on the main window, that lists two change logs in grids and
 * exports either one to an HTML file. On Loaded it awaits the shared ChangeLogEntriesModel
 * instance's initialization and only then sets it as DataContext, so the grids bind to filled
 * entries. Each export button builds its own save dialog and hands it, with its grid, to
 * OnExportChangeLog.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.UIs.Interfaces;
using Button = System.Windows.Controls.Button;
using DialogResult = System.Windows.Forms.DialogResult;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

namespace DraveLio.Modul.MainGUI.AppsSettings
{
    /// <summary>
    /// Interaction logic for WindowsChangeLogs.xaml
    /// </summary>
    public partial class WindowsChangeLogs : Window
    {
        public WindowsChangeLogs()
        {
            InitializeComponent();
            this.Title = DraveLio.Core.Resources.Resources.TextChangeLogHeader;
            // CenterOwner positions the window relative to this owner.
            this.Owner = DialogViewsState.MainWindow;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            MaxWidth = 1100;
            MaxHeight = 1000;
            Loaded += WindowsChangeLogs_Loaded;
        }

        #region Event Handlers
        private void BtnCh17ExportChangeLog_Click(object sender, RoutedEventArgs e)
        {
            var format = "html";
            var dialog = new SaveFileDialog
            {
                DefaultExt = format,
                FileName = "Hydromette CH 17-Change_logs",
                Filter = $"{"Excel"} files (.{format})|.{format}|All files (.)|.",
                FilterIndex = 1
            };

            OnExportChangeLog(dialog, radGridCh17ChangesLog);
        }


        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and hands true back to
            // the caller.
            DialogResult = true;
            return;
        }

        private void BtnExportDraveLioChangeLog_Click(object sender, RoutedEventArgs e)
        {
            var format = "html";
            var dialog = new SaveFileDialog
            {
                DefaultExt = format,
                FileName = "DraveLio Pro-change_logs",
                Filter = $"{"Excel"} files (.{format})|.{format}|All files (.)|.",
                FilterIndex = 1,
            };

            OnExportChangeLog(dialog, radGridDraveLioChangeLogs);
        }


        #endregion

        #region Methods


        private void OnExportChangeLog(SaveFileDialog dialog, Telerik.Windows.Controls.RadGridView radGrid)
        {
            // A cancelled dialog returns before anything is written.
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

            var header =
                "<html><head><style>table {font-family: \"Trebuchet MS\", Arial, Helvetica, sans-serif;border-collapse: collapse;width: 100 %;}table td, table th {border: 1px solid #877880; padding:8px;} table tr:nth-child(even){ background-color: #f2f2f2;} table tr:hover { background-color: #ddd;} table tr:first-child {  padding-top: 12px;padding-bottom: 12px; text-align: left; background-color: #4CAF50; color:white;font-size:16pt }</style><body>";

            var exportOutput = Telerik.Windows.Controls.ExportExtensions.ToHtml(radGrid, true);
            // The grid's HTML export is wrapped between the styled header and the closing body and
            // html tags, giving a standalone page.
            exportOutput = header + exportOutput + "</body></html>";
            // WriteAllText creates the file or overwrites an existing one with the whole page.
            File.WriteAllText(dialog.FileName, exportOutput);

            var image = MessageBoxImage.Asterisk;
            var caption = DraveLio.Core.Resources.Resources.TextExportingMeasurementDataTable;
            var message = string.Format(DraveLio.Core.Resources.Resources.TextCustomExportMessage, dialog.FileName);
            // The saved path is shown both in the main status bar and in a message box over the
            // main window.
            AppDataContext.MainViewModel.TextStatusBarMessage = message;
            DraveLio.UIs.Interfaces.MsgBoxUI.MessageBoxExit.ShowWarning(caption, DialogViewsState.MainWindow, message, "", image);

            return;
        }


        #endregion
        private async void WindowsChangeLogs_Loaded(object sender, RoutedEventArgs e)
        {
            // The handler is async void, so the window can already be displayed while entries
            // load, and the grids stay empty until the assignment below.
            await ChangeLogEntriesModel.Instance.InitializeChangeLogEntries();
            DataContext = ChangeLogEntriesModel.Instance;
        }
    }
}

using System.IO;
using System.Windows;
using System.Windows.Forms;
using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel;
using DraveLio.Extension.ViewModel.Utilities;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.MsgBoxUI;

namespace DraveLio.Charts.Models.Utils
{
    /// <summary>
    /// Copies and exports the chart views (line chart, bar chart, box plot) as images.
    /// </summary>
    public static class ChartRadViewUtils
    {
        private const string DefaultImageFilter = "Image files (*.png;*.jpg)|*.png;*.jpg|All files (*.*)|*.*";
        private const string DefaultImageExtension = ".png";

        /// <summary>
        /// Renders the element to the clipboard and tells the user so over the given window, or
        /// over the main window when it is null.
        /// </summary>
        public static void CopyUIElementToClipboard(FrameworkElement element, Window window)
        {
            if (element == null)
            {
                return;
            }

            ViewModelUtilities.CopyUIElementToClipboard(element);
            MessageBoxExit.ShowWarning(Resources.TextCopyScreenShotToClipBoardTitle,
                                       window ?? DialogViewsState.MainWindow,
                                       Resources.TextSnapShotCopyImageToClipBoard,
                                       "",
                                       MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Asks for a file name (suggested from fileName) and saves the element there as an image:
        /// JPEG for .jpg/.jpeg, BMP for .bmp, PNG otherwise. A null filter or extension takes the
        /// PNG/JPEG defaults. Cancelling saves nothing.
        /// </summary>
        public static void ExportChartDiagramToImage(DraveLioProViewModel viewModel, FrameworkElement element, string fileName, string filter, string extension)
        {
            if (element == null)
            {
                return;
            }

            DialogResult dialogResult = DialogResult.No;
            SaveFileDialog saveFileDialog = ViewModelUtilities.OpenSaveFileDialogUIControlMenu(viewModel, fileName ?? "",
                filter ?? DefaultImageFilter, extension ?? DefaultImageExtension, ref dialogResult);
            if (dialogResult != DialogResult.OK)
            {
                return;
            }

            string path = saveFileDialog.FileName;
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".jpg":
                case ".jpeg":
                    ViewModelUtilities.SaveToJpeg(element, path);
                    break;
                case ".bmp":
                    ViewModelUtilities.SaveToBmp(element, path);
                    break;
                default:
                    ViewModelUtilities.SaveToPng(element, path);
                    break;
            }

            if (viewModel != null)
            {
                viewModel.TextStatusBarMessage = Resources.strTextImageGespeichert + " \"" + path + "\"";
            }
        }

        /// <summary>
        /// Saves a chart area (the box plot's border) as an image under the suggested name.
        /// </summary>
        public static void ExportChartAreaToImage(DraveLioProViewModel viewModel, FrameworkElement chartArea, string fileName)
        {
            ExportChartDiagramToImage(viewModel, chartArea, fileName, null, null);
        }
    }
}

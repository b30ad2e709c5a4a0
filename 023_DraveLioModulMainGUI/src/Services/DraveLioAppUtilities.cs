using System.IO;
using System.Threading.Tasks;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Modul.MainGUI.Dialogs;
using DraveLio.UIs.Interfaces;
using Microsoft.Win32;

namespace DraveLio.Modul.MainGUI.Services
{
    /// <summary>
    /// The report images: taking a picture file into the report's folder, and editing an image's
    /// title.
    /// </summary>
    public class DraveLioAppUtilities : IDraveLioAppUtilities
    {
        public Task<ReportImage> EditReportImageAsync(ReportImage reportImage)
        {
            var fileName = Path.GetFileName(reportImage.ImagePath);
            var windowEdit = new WindowEditImageMetaData(string.Format(Resources.TextMetaDatenBildBearbeitenTitle, fileName),
                string.Format(Resources.TextMetaDatenBildBearbeiten, fileName), reportImage.Title)
            {
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
                Owner = DialogViewsState.MainWindow,
            };
            if (windowEdit.ShowDialog() == true)
                reportImage.Title = windowEdit.TextAnswer;

            return Task.FromResult(reportImage);
        }

        /// <summary>
        /// Copies the picture the user picks into destinationPath under a new name; nothing picked
        /// gives a null image and file name.
        /// </summary>
        public Task<ReportImage> ImportReportImageAsync(string destinationPath, out string fileName)
        {
            fileName = null;
            var dialog = new OpenFileDialog { Filter = "Images|*.png;*.jpg;*.jpeg;*.bmp;*.gif" };
            if (dialog.ShowDialog() != true)
                return Task.FromResult<ReportImage>(null);

            var guid = System.Guid.NewGuid().ToString();
            fileName = guid + Path.GetExtension(dialog.FileName);
            Directory.CreateDirectory(destinationPath);
            var target = Path.Combine(destinationPath, fileName);
            File.Copy(dialog.FileName, target);
            return Task.FromResult(new ReportImage { Guid = guid, ImagePath = target, Title = Path.GetFileNameWithoutExtension(dialog.FileName) });
        }
    }
}

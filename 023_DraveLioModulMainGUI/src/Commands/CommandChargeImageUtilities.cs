using System;
using System.IO;
using System.Linq;
using System.Windows;
using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Model;
using DraveLio.Modul.MainGUI.Dialogs;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.MsgBoxUI;
using Microsoft.Win32;

namespace DraveLio.Modul.MainGUI.Commands
{
    /// <summary>
    /// The main window's commands on the selected charge's images: load an image file as the
    /// charge's image (copied into the workspace's image folder), put the charge's measuring grid
    /// on the image, and remove the selected image.
    /// </summary>
    public static class CommandChargeImageUtilities
    {
        public static void LoadAChargeImage(DraveLioProViewModel viewModel)
        {
            var charge = viewModel?.BrarerixApp?.CurrentProject?.SelectedCharge;
            if (charge == null)
            {
                return;
            }
            var dialog = new OpenFileDialog
            {
                Title = Resources.TextAddImage,
                Filter = "Images|*.jpg;*.jpeg;*.png;*.bmp;*.gif"
            };
            if (dialog.ShowDialog(DialogViewsState.MainWindow) != true)
            {
                return;
            }
            try
            {
                var imageDirectory = viewModel.BrarerixApp.BrarerixAppConfigData.AppImageDirectory;
                AppDataContext.CreateDirectory(imageDirectory);
                var fileName = Guid.NewGuid().ToString("N") + Path.GetExtension(dialog.FileName);
                var imagePath = Path.Combine(imageDirectory, fileName);
                File.Copy(dialog.FileName, imagePath);
                charge.AddImageAssociatedToCharge(new MessObjectImage
                {
                    ImagePath = imagePath,
                    ImageFileNameRelativ = fileName,
                    ChargeGUID = charge.GUID,
                    Description = Path.GetFileNameWithoutExtension(dialog.FileName)
                });
                AppDataContext.Events.PublishChargeImageUpdated();
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("CommandChargeImageUtilities.LoadAChargeImage", ex);
            }
        }

        /// <summary>
        /// The image gets the charge's rows and columns, whose labels the user then edits.
        /// </summary>
        public static void AddRowColumnToImage(DraveLioProViewModel viewModel, Window owner)
        {
            var charge = viewModel?.BrarerixApp?.CurrentProject?.SelectedCharge;
            var image = charge?.SelectedImageMessObjectBild;
            if (image == null)
            {
                return;
            }
            image.RowCount = Math.Max(1, charge.ColumnGrid.Rows);
            image.ColumnCount = Math.Max(1, charge.ColumnGrid.Columns);
            image.InitializeRowColumnsDescription();
            var dialog = new WindowDataGridColumnsRows(charge)
            {
                Title = Resources.TextChangeImageColumnRowsLabels,
                Owner = owner,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            if (dialog.ShowDialog() == true)
            {
                (dialog.DataContext as WindowDataGridColumnsRowsViewModel)?.FillChangeRowsAndColumns(charge);
            }
            AppDataContext.Events.PublishChargeImageUpdated();
        }

        public static void RemoveChargeImage(DraveLioProViewModel viewModel, Window owner)
        {
            var charge = viewModel?.BrarerixApp?.CurrentProject?.SelectedCharge;
            var image = charge?.SelectedImageMessObjectBild;
            if (image == null)
            {
                return;
            }
            if (MessageBoxExit.ShowWarning(Resources.TextDeleteCurrentImage, owner, Resources.TextDeleteCurrentImage, "", MessageBoxImage.Question, true) != MessageBoxResult.OK)
            {
                return;
            }
            image.DeleteImage();
            charge.ListeOfImageResources.Remove(image);
            charge.LoadSelectedImage(charge.ListeOfImageResources.FirstOrDefault());
            AppDataContext.Events.PublishChargeImageUpdated();
        }
    }
}

using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Modul.MainGUI.ViewsCh17SdCard
{
    /// <summary>
    /// The images read from the CH17's SD card folder APP\IMAGES into the temp folder, for the
    /// user to pick those to delete on the card (each image goes with its .CON file).
    /// </summary>
    public class WindowDeleteSdCardImagesViewModel : BindableBase, IWindowDeleteSdCardImagesViewModel
    {
        private bool _isAnyImageFileSelected;

        public WindowDeleteSdCardImagesViewModel()
        {
            SelectAllFilesCommand = new BrarerixDelegateCommand(p =>
            {
                foreach (var file in Directories.SelectMany(d => d.Children).OfType<FileCh17>())
                {
                    file.IsSelected = true;
                }
                UpdateItemSelected();
            });
        }

        public ObservableCollection<DirectoryCh17> Directories { get; } = new ObservableCollection<DirectoryCh17>();

        public bool IsAnyImageFileSelected
        {
            get => _isAnyImageFileSelected;
            set => SetProperty(ref _isAnyImageFileSelected, value);
        }

        public BrarerixDelegateCommand SelectAllFilesCommand { get; }

        public void Initialize()
        {
            Directories.Clear();
            var imageDir = Path.Combine(AppDataContext.BrarerixApp.BrarerixAppConfigData.TempDirectory, "APP", "IMAGES");
            if (!Directory.Exists(imageDir))
            {
                return;
            }
            var drive = new DriveCh17(imageDir);
            LoadChildren(drive);
            var root = new DirectoryCh17(imageDir);
            LoadChildren(root);
            if (root.Children.Count > 0)
            {
                Directories.Add(root);
            }
            foreach (var directory in drive.Children)
            {
                LoadChildren(directory);
                Directories.Add(directory);
            }
        }

        /// <summary>
        /// The images of the folder; the .CON file of each is deleted with it and is not listed.
        /// </summary>
        public void LoadChildren(DirectoryCh17 directory)
        {
            directory.Children.Clear();
            foreach (var file in Directory.GetFiles(directory.FullPath)
                         .Where(f => !string.Equals(Path.GetExtension(f), ".CON", StringComparison.OrdinalIgnoreCase))
                         .OrderBy(f => f))
            {
                directory.Children.Add(new FileCh17(file));
            }
        }

        public void LoadChildren(DriveCh17 drive)
        {
            drive.Children.Clear();
            foreach (var directory in Directory.GetDirectories(drive.FullPath).OrderBy(d => d))
            {
                drive.Children.Add(new DirectoryCh17(directory));
            }
        }

        public void UpdateItemSelected()
        {
            IsAnyImageFileSelected = Directories.SelectMany(d => d.Children).OfType<FileCh17>().Any(f => f.IsSelected);
        }
    }
}

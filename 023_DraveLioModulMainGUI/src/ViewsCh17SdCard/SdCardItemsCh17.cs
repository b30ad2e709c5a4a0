using System.Collections.ObjectModel;
using System.IO;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Modul.MainGUI.ViewsCh17SdCard
{
    /// <summary>
    /// A file of the CH17's SD card, as read into the temp folder.
    /// </summary>
    public class FileCh17 : BindableBase
    {
        private bool _isSelected;

        public FileCh17(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }

        public string Name => Path.GetFileName(FullPath);

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }

    /// <summary>
    /// A folder of the CH17's SD card, as read into the temp folder; its children are its
    /// sub-folders and files.
    /// </summary>
    public class DirectoryCh17
    {
        public DirectoryCh17(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }

        public string Name => Path.GetFileName(FullPath);

        public ObservableCollection<object> Children { get; } = new ObservableCollection<object>();
    }

    /// <summary>
    /// The root of the CH17's SD card as read into the temp folder.
    /// </summary>
    public class DriveCh17
    {
        public DriveCh17(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }

        public string Name => Path.GetFileName(FullPath);

        public ObservableCollection<DirectoryCh17> Children { get; } = new ObservableCollection<DirectoryCh17>();
    }
}

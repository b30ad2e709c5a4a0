using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

namespace DraveLio.Model
{
    /// <summary>
    /// The images downloaded from a CH17 device (App\Images), with the one selected in the image
    /// viewer.
    /// </summary>
    [DataContract(Name = nameof(ImportedImagesFromCH17), Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(BrarerixDocument))]
    public class ImportedImagesFromCH17 : BindableBase
    {
        private ObservableCollection<ABrarerixDatei> m_listOfCH17ImportedImages = new ObservableCollection<ABrarerixDatei>();
        private int m_selectedIndex = -1;

        [DataMember(Name = "ListOfCH17ImportedImages", Order = 1)]
        public ObservableCollection<ABrarerixDatei> ListOfCH17ImportedImages
        {
            get => m_listOfCH17ImportedImages ?? (m_listOfCH17ImportedImages = new ObservableCollection<ABrarerixDatei>());
            set => SetProperty(ref m_listOfCH17ImportedImages, value);
        }

        /// <summary>
        /// -1 when no image is selected.
        /// </summary>
        public int SelectedIndex
        {
            get => m_selectedIndex;
            set => SetProperty(ref m_selectedIndex, value);
        }

        /// <summary>
        /// Adds an image once: a file already in the list (same full name) is not added again.
        /// </summary>
        public void AddImage(BrarerixDocument document)
        {
            if (string.IsNullOrEmpty(document?.FileFullName) || IndexOf(document.FileFullName) >= 0)
            {
                return;
            }

            ListOfCH17ImportedImages.Add(document);
            if (SelectedIndex < 0)
            {
                SelectedIndex = 0;
            }
        }

        public void ClearAllImages()
        {
            ListOfCH17ImportedImages.Clear();
            SelectedIndex = -1;
        }

        /// <summary>
        /// Deletes the image files that were removed from the list (marked as deleted on exit).
        /// </summary>
        public void CleanUpChargeImageFiles(IAppDBSettings appSettings)
        {
            foreach (var file in ListOfCH17ImportedImages.Where(f => f != null && f.MarkAsDeletedOnExit).ToList())
            {
                DeleteFile(file);
                ListOfCH17ImportedImages.Remove(file);
            }

            KeepSelectedIndexInRange();
        }

        /// <summary>
        /// Drops the entries whose image file no longer exists.
        /// </summary>
        public void CleanUpSavedImage(IAppDBSettings appSettings)
        {
            RemoveFileIfNotExists();
        }

        /// <summary>
        /// Removes the image from the list and deletes it and its metadata file from the disk.
        /// </summary>
        public void RemoveAndDeleteImmportedFile(ABrarerixDatei file)
        {
            if (file == null)
            {
                return;
            }

            ListOfCH17ImportedImages.Remove(file);
            DeleteFile(file);
            KeepSelectedIndexInRange();
        }

        public void RemoveFileIfNotExists()
        {
            foreach (var file in ListOfCH17ImportedImages.Where(f => f == null || !File.Exists(f.FileFullName)).ToList())
            {
                ListOfCH17ImportedImages.Remove(file);
            }

            KeepSelectedIndexInRange();
        }

        private static void DeleteFile(ABrarerixDatei file)
        {
            try
            {
                if (File.Exists(file.FileFullName))
                {
                    File.Delete(file.FileFullName);
                }

                string metaData = Path.ChangeExtension(file.FileFullName, ".CON");
                if (File.Exists(metaData))
                {
                    File.Delete(metaData);
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("ImportedImagesFromCH17.DeleteFile", ex, file.FileFullName);
            }
        }

        private int IndexOf(string fileFullName)
        {
            for (int i = 0; i < ListOfCH17ImportedImages.Count; i++)
            {
                if (string.Equals(ListOfCH17ImportedImages[i]?.FileFullName, fileFullName, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }

            return -1;
        }

        private void KeepSelectedIndexInRange()
        {
            if (SelectedIndex >= ListOfCH17ImportedImages.Count)
            {
                SelectedIndex = ListOfCH17ImportedImages.Count - 1;
            }
        }
    }
}

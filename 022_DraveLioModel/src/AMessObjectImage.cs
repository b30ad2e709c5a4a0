using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

namespace DraveLio.Model
{
    /// <summary>
    /// An image attached to a charge. A raster image (rows x columns) also holds one measurement
    /// series per grid cell in MessDaten.
    /// </summary>
    [DataContract(Name = nameof(AMessObjectImage), Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(MessObjectImage))]
    public abstract class AMessObjectImage : BindableBase, IAMessObjectImage, IExtensibleDataObject
    {
        /// <summary>
        /// Shown when a charge has no image of its own.
        /// </summary>
        public static readonly string DEFAULTIMAGE = "pack://application:,,,/DraveLio.Model;component/Resources/defaultChargeImg.png";

        private string m_chargeGuid;
        private int m_columnCount;
        private List<string> m_columnsMetaData = new List<string>();
        private string m_description;
        private string m_imageFileNameRelativ;
        private string m_imagePath;
        private ObservableCollection<ABrarerixMessReihe> m_messDaten = new ObservableCollection<ABrarerixMessReihe>();
        private int m_rowCount;
        private List<string> m_rowsMetaData = new List<string>();

        [DataMember(Name = "ChargeGUID", Order = 1)]
        public string ChargeGUID
        {
            get => m_chargeGuid;
            set => SetProperty(ref m_chargeGuid, value);
        }

        [DataMember(Name = "ColumnCount", Order = 1)]
        public int ColumnCount
        {
            get => m_columnCount;
            set => SetProperty(ref m_columnCount, value);
        }

        [DataMember(Name = "ColumnsMetaData", Order = 1)]
        public List<string> ColumnsMetaData
        {
            get => m_columnsMetaData ?? (m_columnsMetaData = new List<string>());
            set => SetProperty(ref m_columnsMetaData, value);
        }

        [DataMember(Name = "Description", Order = 1)]
        public string Description
        {
            get => m_description;
            set => SetProperty(ref m_description, value);
        }

        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember(Name = "ImageFileNameRelativ", Order = 1)]
        public string ImageFileNameRelativ
        {
            get => m_imageFileNameRelativ;
            set => SetProperty(ref m_imageFileNameRelativ, value);
        }

        [DataMember(Name = "ImagePath", Order = 1)]
        public string ImagePath
        {
            get => m_imagePath;
            set => SetProperty(ref m_imagePath, value);
        }

        public bool MarkImageAsToBeDelete { get; protected set; }

        /// <summary>
        /// The measurement series of the grid cells; not saved with the image, the charge fills it
        /// when its data is loaded.
        /// </summary>
        public ObservableCollection<ABrarerixMessReihe> MessDaten
        {
            get => m_messDaten ?? (m_messDaten = new ObservableCollection<ABrarerixMessReihe>());
            set => SetProperty(ref m_messDaten, value);
        }

        [DataMember(Name = "RowCount", Order = 1)]
        public int RowCount
        {
            get => m_rowCount;
            set => SetProperty(ref m_rowCount, value);
        }

        [DataMember(Name = "RowsMetaData", Order = 1)]
        public List<string> RowsMetaData
        {
            get => m_rowsMetaData ?? (m_rowsMetaData = new List<string>());
            set => SetProperty(ref m_rowsMetaData, value);
        }

        /// <summary>
        /// Deletes the image file and marks the image as deleted.
        /// </summary>
        public void DeleteImage()
        {
            MarkImageAsToBeDelete = true;
            if (IsImageExists())
            {
                File.Delete(ImagePath);
            }
        }

        /// <summary>
        /// Two images are the same when they show the same file for the same charge.
        /// </summary>
        public override bool Equals(object imageObject)
        {
            return imageObject is AMessObjectImage other
                   && string.Equals(other.ImagePath, ImagePath, StringComparison.OrdinalIgnoreCase)
                   && string.Equals(other.ChargeGUID, ChargeGUID, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return (ImagePath ?? string.Empty).ToUpperInvariant().GetHashCode();
        }

        /// <summary>
        /// Clears the grid selection: no series is selected.
        /// </summary>
        public void InitializeSelectedIndex()
        {
            foreach (var messReihe in MessDaten)
            {
                messReihe.IsSelectedForGridMeasurement = false;
            }
        }

        /// <summary>
        /// Keeps one description per row and per column; missing ones are numbered from 1.
        /// </summary>
        public void InitializeRowColumnsDescription()
        {
            RowsMetaData = Describe(RowsMetaData, RowCount);
            ColumnsMetaData = Describe(ColumnsMetaData, ColumnCount);
        }

        public bool IsDefaultImage()
        {
            return string.IsNullOrEmpty(ImagePath) || ImagePath.Equals(DEFAULTIMAGE, StringComparison.OrdinalIgnoreCase);
        }

        public bool IsImageExists()
        {
            return !string.IsNullOrEmpty(ImagePath) && File.Exists(ImagePath);
        }

        public bool IsRasterMessung()
        {
            return RowCount > 0 && ColumnCount > 0;
        }

        /// <summary>
        /// Selects the series at the given grid index and deselects all others.
        /// </summary>
        public void SetMessReiheAsSelected(int index)
        {
            for (int i = 0; i < MessDaten.Count; i++)
            {
                MessDaten[i].IsSelectedForGridMeasurement = i == index;
            }
        }

        private static List<string> Describe(List<string> descriptions, int count)
        {
            var result = (descriptions ?? new List<string>()).Take(Math.Max(count, 0)).ToList();
            for (int i = result.Count; i < count; i++)
            {
                result.Add((i + 1).ToString());
            }

            return result;
        }
    }
}

using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

namespace DraveLio.Model
{
    //Bei der Deserialisierung von XML werden alle nicht vorhandenen Elemente auf die Standardeinstellungen eingestellt. Das ist besonders dann praktisch, wenn ein Projekt bereits andere Settings enthält.
    //Subklassen MUESSEN IMMER am Ende des Serialiserungstags deceleriert werden im Gegensatz zu DataMember Tags.
    [DataContract(Name = "OtherMetaData")]
    public class OtherMetaData : BindableBase, ICoreProjectItemBase, ICloneable, IExtensibleDataObject
    {
        protected ExtensionDataObject m_extensionData;

        public ExtensionDataObject ExtensionData
        {
            get { return m_extensionData; }
            set { m_extensionData = value; }
        }

        /// <summary>
        /// Renumberieren nach der Menge an Bildern im System, die auch bei Optionen gelöscht sind.
        /// </summary>
        public void RefreshImagesNumerotation()
        {
            int imageCount = ListBrarerixDateien.Count;
            //Entferne total leere Bilder
            foreach (Datei image in ListBrarerixDateien.ToList())
            {
                if (image is null || String.IsNullOrEmpty(image.FileFullName))
                {
                    ListBrarerixDateien.Remove(image);
                }
            }

            for (int i = 0; i < ListBrarerixDateien.Count; i++)
            {
                ListBrarerixDateien[i].Numerotation = (i + 1).ToString() + "/" + imageCount.ToString()
                    + " - " + Resources.strTextImages;
            }
        }

        private string m_caption;

        private int m_SelectedImageIndex;
        /// <summary>
        /// The initial value is a single space rather than null.
        /// </summary>
        private string m_DocumentXaml = " ";

        private ObservableCollection<Datei> m_listdocs = new ObservableCollection<Datei>();

        /// <summary>
        /// Ctor.
        /// </summary>
        public OtherMetaData()
        {
            // Caption is set before the list check because the constructor then renumbers the
            // images.
            Caption = Resources.strResOtherMetaData;
            if (ListBrarerixDateien is null)
            {
                ListBrarerixDateien = new ObservableCollection<Datei>();
            }

            RefreshImagesNumerotation();
        }

        /// <summary>
        /// Get or set Caption for ProjectItem Category
        /// </summary>
        [DataMember(Name = "Caption", Order = 1)]
        public string Caption
        {
            get { return m_caption; }
            set
            {
                if (value != m_caption)
                {
                    m_caption = value;
                    OnNotifyPropertyChanged(nameof(Caption));
                }
            }
        }

        /// <summary>
        /// The Data Category
        /// </summary>
        public EDataEntryType DataCategory
        {
            get { return EDataEntryType.OtherMeasurementData; }
        }

        /// <summary>
        /// Get or set the document xaml as string
        /// </summary>
        [DataMember(Name = "DocumentXaml", Order = 1)]
        public string DocumentXaml
        {
            get { return m_DocumentXaml; }
            set
            {
                m_DocumentXaml = value;
                OnNotifyPropertyChanged(nameof(DocumentXaml));
            }
        }

        /// <summary>
        /// Creates the list of BrarerixDocuments. This list contains the full file path as string value.
        /// </summary>
        [DataMember(Name = "ListBrarerixDateien", Order = 1)]
        public ObservableCollection<Datei> ListBrarerixDateien
        {
            get { return m_listdocs; }
            private set { m_listdocs = value; }
        }

        /// <summary>
        /// Property to save the location of the Browse Dialog.
        /// </summary>
        [DataMember(Name = "LocationLastItem", Order = 1)]
        public string LocationLastItem { get; set; }

        /// <summary>
        /// Berechnung des Fortschritts der Füllung
        /// </summary>
        public double PercentageFill
        {
            get
            {
                int dataItems = 7;
                double result = 0;
                if (this != null)
                {
                    result += (string.IsNullOrEmpty(this.LocationLastItem) || string.IsNullOrWhiteSpace(this.LocationLastItem)) ? 0 : 1;
                }

                return result / dataItems;
            }
        }

        /// <summary>
        /// Get/ Set the selected image index in the List box.
        /// </summary>
        public int SelectedImageIndex
        {
            get { return m_SelectedImageIndex; }
            set { SetProperty(ref m_SelectedImageIndex, value); }
        }

        /// <summary>
        /// Clears the ListBrarerixDateien
        /// </summary>
        public void ClearDocs()
        {
            this.ListBrarerixDateien.Clear();
        }

        /// <summary>
        /// Clone Me
        /// </summary>
        public object Clone()
        {
            return DeepClone(this);
        }

        /// <summary>
        /// Checks if a BrarerixDocument is exists
        /// </summary>
        public bool ContainsDoc(ABrarerixDatei datei)
        {
            return this.ListBrarerixDateien.Contains(datei);
        }

        public T GetAPI<T>() where T : class, ICoreProjectItemBase
        {
            return this as T;
        }

        /// <summary>
        /// Tries to remove a BrarerixDocument
        /// </summary>
        public void RemoveAt(int index)
        {
            if (index < ListBrarerixDateien.Count)
            {
                if (System.IO.File.Exists(ListBrarerixDateien[index].FileFullName))
                {
                    // The entry is flagged before it is removed, so any holder of the removed
                    // Datei can still see that its file is to be deleted on exit.
                    ListBrarerixDateien[index].MarkAsDeletedOnExit = true;
                    ListBrarerixDateien.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Tries to remove a BrarerixDocument
        /// </summary>
        public void RemoveDoc(Datei datei)
        {
            this.ListBrarerixDateien.Remove(datei);
        }

        /// <summary>
        /// Tries to add a BrarerixDocument
        /// </summary>
        public bool TryAddDoc(Datei datei)
        {
            if (datei is null || String.IsNullOrEmpty(datei.FileFullName)) //Files cannot be added unsaved.
            {
                return false;
            }

            string filePathDirectory = AppDataContext.MainViewModel.BrarerixAppConfigData.AppImageDirectory;
            string fileName = Path.GetFileName(datei.FileFullName);
            string newFullFilepath = Path.Combine(filePathDirectory, fileName);
            newFullFilepath = AppDataContext.Utils.GetNewFileNameAbsolut(newFullFilepath);
            // If the resolved name already exists, the copy is skipped and the existing file is
            // used.
            if (!System.IO.File.Exists(newFullFilepath))
            {
                System.IO.File.Copy(datei.FileFullName, newFullFilepath);
            }
            datei.FileFullName = newFullFilepath;

            this.ListBrarerixDateien.Add(datei);
            this.LocationLastItem = datei.FileFullName;
            return true;
        }

        /// <summary>
        /// Executes after deserialization.
        /// </summary>
        [OnDeserialized]
        private void AfterDeserialization(StreamingContext sc)
        {
            if (ListBrarerixDateien is null)
            {
                ListBrarerixDateien = new ObservableCollection<Datei>();
            }
            try
            {
                int collectionCount = this.ListBrarerixDateien.Count;
                for (int i = 0; i < collectionCount; i++)
                {
                    // The bound is read again on each pass because Remove shortens the list while
                    // the loop is running.
                    collectionCount = this.ListBrarerixDateien.Count;
                    var item = this.ListBrarerixDateien[i];
                    if (item is null)
                    {
                        continue;
                    }

                    if (String.IsNullOrEmpty(item.FileFullName) || string.IsNullOrWhiteSpace(item.FileFullName))
                    {
                        this.ListBrarerixDateien.Remove(item);
                    }
                }
            }
            catch (Exception x) { Interfaces.V1.BrarerixLogger.LogBook.LogEntry("deserialize_other(2020(TER40)", x, ""); }
        }

        /// <summary>
        /// Tiefes Clonen der Instanz
        /// </summary>
        private OtherMetaData DeepClone(OtherMetaData project)
        {
            DataContractSerializer ser = new DataContractSerializer(typeof(OtherMetaData));
            MemoryStream stream = new MemoryStream();
            ser.WriteObject(stream, project);
            stream.Position = 0;
            return (OtherMetaData)ser.ReadObject(stream);
        }
    }
}

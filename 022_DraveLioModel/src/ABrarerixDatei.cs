using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Images;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;
using System;
using System.IO;
using System.Runtime.Serialization;

namespace DraveLio.Model
{
    /// <summary>
    /// A file (image or document) kept with a project or imported from a device.
    /// </summary>
    [DataContract(Name = nameof(ABrarerixDatei), Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(Datei))]
    [KnownType(typeof(BrarerixDocument))]
    public abstract class ABrarerixDatei : BindableBase
    {
        private string m_chargeGuid;
        private string m_description;
        private string m_fileFullName;

        [DataMember(Name = "ChargeGuid", Order = 1)]
        public string ChargeGuid
        {
            get => m_chargeGuid;
            set => SetProperty(ref m_chargeGuid, value);
        }

        [DataMember(Name = "Description", Order = 1)]
        public string Description
        {
            get => m_description;
            set => SetProperty(ref m_description, value);
        }

        [DataMember(Name = "FileFullName", Order = 1)]
        public string FileFullName
        {
            get => m_fileFullName;
            set
            {
                SetProperty(ref m_fileFullName, value);
                OnNotifyPropertyChanged(nameof(FileShortName));
            }
        }

        public string FileShortName => string.IsNullOrEmpty(FileFullName) ? string.Empty : Path.GetFileName(FileFullName);

        /// <summary>
        /// Set when the file is removed from its list; the file itself is deleted on exit.
        /// </summary>
        public bool MarkAsDeletedOnExit { get; set; }

        /// <summary>
        /// Writes the description into the image's metadata file (same name, extension .CON),
        /// where the device keeps it in the field GUID.
        /// </summary>
        public void UpdateImageMetaData()
        {
            if (string.IsNullOrEmpty(FileFullName))
            {
                return;
            }

            string fileNameMetaData = Path.Combine(Path.GetDirectoryName(FileFullName), Path.GetFileNameWithoutExtension(FileFullName) + ".CON");
            try
            {
                ImageSnapShotFile snapShot = null;
                if (File.Exists(fileNameMetaData))
                {
                    snapShot = SerializerUtils.DeserializeToJsonString<ImageSnapShotFile>(SerializerUtils.GetJsonDataFromStartAndClosingTag(File.ReadAllText(fileNameMetaData)).Trim());
                }

                snapShot = snapShot ?? new ImageSnapShotFile { fileName = Path.GetFileName(FileFullName) };
                snapShot.GUID = Description;
                File.WriteAllText(fileNameMetaData, SerializerUtils.JsonSerializer<ImageSnapShotFile>(snapShot));
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("UpdateImageMetaData", ex, fileNameMetaData);
            }
        }
    }
}

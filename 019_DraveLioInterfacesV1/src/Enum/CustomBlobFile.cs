/*
 * Plain data holder for one blob file, pairing its file names, a device serial number and a
 * firmware group with a tracked file state.
 */
using Microsoft.OneDrive.Sdk;

namespace DraveLio.Interfaces.V1.Enum
{
    using Model;

    public class CustomBlobFile
    {
        public string FullFileName{ get; set; }
        /// <summary>
        /// Starts as FILE_UNCHANGED, while the string properties stay null until they are set.
        /// </summary>
        private EBlobFileState m_fileState = EBlobFileState.FILE_UNCHANGED;
        public EBlobFileState FileState{ get { return m_fileState;} set{ m_fileState = value;} }
        public string DeviceSerialNo { get; set;}
        public string FirmwareGroupABC { get; set;}
        public string BlobFileName { get; set;}

        public CustomBlobFile()
        {
        }
    }
}

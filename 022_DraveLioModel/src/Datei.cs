using System.Runtime.Serialization;

namespace DraveLio.Model
{
    /// <summary>
    /// A file the user attached to a project (other metadata).
    /// </summary>
    [DataContract(Name = nameof(Datei), Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public class Datei : ABrarerixDatei
    {
        private string m_numerotation;

        public Datei(string fileFullName)
        {
            FileFullName = fileFullName;
        }

        /// <summary>
        /// Position text such as "2/5 - Images", set by OtherMetaData.RefreshImagesNumerotation.
        /// </summary>
        public string Numerotation
        {
            get => m_numerotation;
            set => SetProperty(ref m_numerotation, value);
        }
    }
}

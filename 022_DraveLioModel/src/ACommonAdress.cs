/*
 * Defines an abstract, serializable address record made of string contact fields. Each public
 * setter stores its value and then raises PropertyChanged with that property's name, so bound
 * views can refresh. The DataContract and KnownType attributes let DataContractSerializer
 * round-trip instances of the three listed subclasses. Clone relies on that same round trip
 * through a memory stream to build a deep copy. ExtensionData keeps members read during
 * deserialization that match no property, so they are written back out. PercentageFill reports how
 * many of eight fields hold non-blank text.
 */
using DraveLio.Interfaces.V1.Model;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace DraveLio.Model
{
    /// <summary>
    /// The serializer in DeepClone is built for the base type, so each concrete subclass must be
    /// listed here; DataContractSerializer rejects an instance whose runtime type it does not know.
    /// </summary>
    [DataContract(Name = "ACommonAdress", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(BillingAdress))]
    [KnownType(typeof(ClientAdress))]
    [KnownType(typeof(MeasurementSite))]
    public abstract class ACommonAdress : System.ComponentModel.INotifyPropertyChanged, ICoreProjectItemBase, ICloneable, IExtensibleDataObject
    {
        protected string m_caption = null;
        protected string m_citytown = null;
        protected string m_country = null;
        protected string m_email = null;
        /// <summary>
        /// Filled by the serializer with unrecognised members from incoming data, so that a later
        /// write can reproduce them.
        /// </summary>
        protected System.Runtime.Serialization.ExtensionDataObject m_extensionData;
        protected string m_homepage = null;
        protected string m_LargeImage = null;
        protected string m_name = null;
        protected string m_postcode = null;
        protected string m_smallImage = null;
        protected string m_streetAdress = null;
        protected string m_telephonNo = null;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get { return m_extensionData; } set { m_extensionData = value; }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The setters pass their names explicitly, so CallerMemberName only matters for calls that
        /// omit the argument. The null check skips raising the event when nobody is subscribed.
        /// </summary>
        private void OnNotifyPropertyChanged([CallerMemberName]String propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Every data member uses Order 1, so within that group DataContractSerializer writes the
        /// members in alphabetical order of their names.
        /// </summary>
        [DataMember(Name = "Caption", Order = 1)]
        public string Caption
        {
            get
            {
                return m_caption;
            }
            set
            {
                m_caption = value;
                OnNotifyPropertyChanged("Caption");
            }
        }

        [DataMember(Name = "CityTown", Order = 1)]
        public string CityTown
        {
            get
            {
                return m_citytown;
            }
            set
            {
                m_citytown = value;
                OnNotifyPropertyChanged("CityTown");
            }
        }

        [DataMember(Name = "Country", Order = 1)]
        public string Country
        {
            get
            {
                return m_country;
            }
            set
            {
                m_country = value;
                OnNotifyPropertyChanged("Country");
            }
        }

        /// <summary>
        /// Not marked as a DataMember, so it is never serialized; subclasses override it to report
        /// their own category.
        /// </summary>
        public virtual EDataEntryType DataCategory
        {
            get
            {
                return EDataEntryType.Unknkown;
            }
        }

        [DataMember(Name = "Email", Order = 1)]
        public string Email
        {
            get
            {
                return m_email;
            }
            set
            {
                m_email = value;
                OnNotifyPropertyChanged("Email");
            }
        }

        [DataMember(Name = "Homepage", Order = 1)]
        public string Homepage
        {
            get
            {
                return m_homepage;
            }
            set
            {
                m_homepage = value;
                OnNotifyPropertyChanged("Homepage");
            }
        }

        [DataMember(Name = "Name", Order = 1)]
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
                OnNotifyPropertyChanged("Name");
            }
        }

        public double PercentageFill
        {
            get
            {
                // Caption is not among the counted fields. A field counts only if it is not null,
                // empty or whitespace; IsNullOrWhiteSpace alone already covers all three cases.
                int total_fields_count = 8;
                double count = 0;

                if (!((string.IsNullOrEmpty(this.CityTown) || string.IsNullOrWhiteSpace(this.CityTown))))
                    count += 1;
                if (!((string.IsNullOrEmpty(this.Country) || string.IsNullOrWhiteSpace(this.Country))))
                    count += 1;
                if (!((string.IsNullOrEmpty(this.Email) || string.IsNullOrWhiteSpace(this.Email))))
                    count += 1;
                if (!((string.IsNullOrEmpty(this.Homepage) || string.IsNullOrWhiteSpace(this.Homepage))))
                    count += 1;
                if (!((string.IsNullOrEmpty(this.Name) || string.IsNullOrWhiteSpace(this.Name))))
                    count += 1;
                if (!((string.IsNullOrEmpty(this.PostCode) || string.IsNullOrWhiteSpace(this.PostCode))))
                    count += 1;
                if (!((string.IsNullOrEmpty(this.StreetAdress) || string.IsNullOrWhiteSpace(this.StreetAdress))))
                    count += 1;
                if (!((string.IsNullOrEmpty(this.Telephone) || string.IsNullOrWhiteSpace(this.Telephone))))
                    count += 1;

                // Because count is a double, the division is fractional and the result lies
                // between 0 and 1. For example, with only Name, Email and Country filled, the
                // result is 3 / 8 = 0.375; integer division would give 0.
                return count / total_fields_count;
            }
        }

        [DataMember(Name = "PostCode", Order = 1)]
        public string PostCode
        {
            get
            {
                return m_postcode;
            }
            set
            {
                m_postcode = value;
                OnNotifyPropertyChanged("PostCode");
            }
        }
        [DataMember(Name = "StreetAdress", Order = 1)]
        public string StreetAdress
        {
            get
            {
                return m_streetAdress;
            }
            set
            {
                m_streetAdress = value;
                OnNotifyPropertyChanged("StreetAdress");
            }
        }
        [DataMember(Name = "Telephone", Order = 1)]
        public string Telephone
        {
            get
            {
                return m_telephonNo;
            }
            set
            {
                m_telephonNo = value;
                OnNotifyPropertyChanged("Telephone");
            }
        }

        /// <summary>
        /// The serializer records the runtime subclass, so the copy has the same concrete type as
        /// the original. Event subscribers are not copied, because PropertyChanged is not a data
        /// member.
        /// </summary>
        public virtual object Clone()
        {
            return this.DeepClone(this);
        }

        /// <summary>
        /// Returns this same instance viewed as T, or null when the instance does not implement T.
        /// </summary>
        public T GetAPI<T>() where T : class, ICoreProjectItemBase
        {
            return this as T;
        }

        protected ACommonAdress DeepClone(ACommonAdress project)
        {
            DataContractSerializer ser = new DataContractSerializer(typeof(ACommonAdress));
            MemoryStream stream = new MemoryStream();
            ser.WriteObject(stream, project);
            // Rewinds the stream to the start; without this, ReadObject would begin at the end of
            // the data just written.
            stream.Position = 0;
            return (ACommonAdress)ser.ReadObject(stream);
        }

        /// <summary>
        /// Protected so that only the derived address types can create instances.
        /// </summary>
        protected ACommonAdress()
        {
        }
    }
}

using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.ViewModels;
using System;
using System.Runtime.Serialization;

namespace DraveLio.Model
{
    /// <summary>
    /// Class holds the Informartion of ProjectUserSettings for a data log file.
    /// This class is serializable!
    //Bei der Deserialisierung von XML werden alle nicht vorhandenen Elemente auf die Standardeinstellungen eingestellt. Das ist besonders dann praktisch, wenn ein Projekt bereits andere Settings enthält.
    //Subklassen MUESSEN IMMER am Ende des Serialiserungstags deceleriert werden im Gegensatz zu DataMember Tags.
    /// </summary>
    [DataContract(Name = "ProjectUserSetting", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model", IsReference = false)]
    [KnownType(typeof(ClientAdress))]
    [KnownType(typeof(MeasurementSite))]
    [KnownType(typeof(BillingAdress))]
    [KnownType(typeof(OtherMetaData))]
    public class ProjectUserSetting : BindableBase, ICoreProjectItemBase, ICloneable, IExtensibleDataObject, IProjectUserSetting
    {
        /// <summary>
        /// This holds XML elements unknown to this contract, so they are kept on load and written
        /// back on save.
        /// </summary>
        protected ExtensionDataObject m_extensionData;

        private BillingAdress m_billingAdress;
        private string m_caption;
        private ClientAdress m_clientAdress;
        private string m_fillstatus;
        private MeasurementSite m_messSite;
        private string m_name;
        private OtherMetaData m_otherMetadata;

        /// <summary>
        /// Ctor. with empty AdditionalSettings.
        /// </summary>
        public ProjectUserSetting()
        {
            m_clientAdress = new ClientAdress();
            m_messSite = new MeasurementSite();
            m_billingAdress = new BillingAdress();
            m_otherMetadata = new OtherMetaData();

            m_caption = Resources.strCaptionProjectUserSettings;
        }

        /// <summary>
        /// Get or set the billing adress for this log file.
        /// </summary>
        [DataMember(Name = "BillingAdress", Order = 1)]
        public BillingAdress BillingAdress
        {
            get { return m_billingAdress; }
            set { SetProperty<BillingAdress>(ref m_billingAdress, value); }
        }

        /// <summary>
        /// Caption of this object for UI.
        /// </summary>
        [DataMember(Name = "Caption", Order = 1)]
        public string Caption
        {
            get { return m_caption; }
            set { SetProperty<string>(ref m_caption, value); }
        }

        /// <summary>
        /// Get or set the client adress for this log file.
        /// </summary>
        [DataMember(Name = "ClientAdress", Order = 1)]
        public ClientAdress ClientAdress
        {
            get { return m_clientAdress; }
            set { SetProperty<ClientAdress>(ref m_clientAdress, value); }
        }

        /// <summary>
        /// The Data Category
        /// </summary>
        public EDataEntryType DataCategory
        {
            get { return EDataEntryType.ProjectUserSettings; }
        }

        /// <summary>
        /// ExtensionData
        /// </summary>
        public ExtensionDataObject ExtensionData
        {
            get { return m_extensionData; }
            set { m_extensionData = value; }
        }

        public string FileNameConfig { get; set; }

        /// <summary>
        /// Gets the fill status as percent for UI controls.
        /// </summary>
        public string FillStatus
        {
            get
            {
                // The value is always rebuilt from PercentageFill when read, so anything set
                // through the setter only lasts until the next read.
                m_fillstatus = PercentageFill + " %";
                return m_fillstatus;
            }
            set
            {
                m_fillstatus = value;
                OnNotifyPropertyChanged(nameof(FillStatus));
            }
        }

        /// <summary>
        /// Get or set the measurement site for this log file.
        /// </summary>
        [DataMember(Name = "MeasureSite", Order = 1)]
        public MeasurementSite MeasureSite
        {
            get { return m_messSite; }
            set { SetProperty<MeasurementSite>(ref m_messSite, value); }
        }

        /// <summary>
        /// Name of this object for UI.
        /// </summary>
        [DataMember(Name = "Name", Order = 1)]
        public string Name
        {
            get { return m_name; }
            set { SetProperty<string>(ref m_name, value); }
        }

        /// <summary>
        /// Other data set
        /// </summary>
        [DataMember(Name = "OtherData", Order = 1)]
        public OtherMetaData OtherData
        {
            get { return m_otherMetadata; }
            set { SetProperty<OtherMetaData>(ref m_otherMetadata, value); }
        }

        /// <summary>
        /// Berechnung des Fortschritts der Füllung
        /// </summary>
        public int PercentageFill
        {
            get
            {
                double result = 0;
                try
                {
                    result = this.BillingAdress.PercentageFill +
                        this.ClientAdress.PercentageFill +
                        MeasureSite.PercentageFill +
                        OtherData.PercentageFill;
                    // This is the mean of the four parts, scaled to percent. For parts 1, 0.5, 0
                    // and 1/7 the result is about 41.07, shown as 41.
                    result /= 4;

                    result *= 100;
                }
                catch (Exception ex)
                {
                    Interfaces.V1.BrarerixLogger.LogBook.LogEntry("ProjectUserSetting.PercentageFill", ex, "");
                }

                // The cast truncates instead of rounding. After an exception the last partial
                // value is returned, or 0 if none was reached.
                return (int)result;
            }
        }

        /// <summary>
        /// Clones the object
        /// </summary>
        public object Clone()
        {
            ProjectUserSetting cloneProjectdata = new ProjectUserSetting();

            var measureSite = this.MeasureSite.GetAPI<MeasurementSite>();
            if (measureSite != null)
            {
                cloneProjectdata.MeasureSite = measureSite.Clone() as MeasurementSite;
            }
            var clientAdress = this.ClientAdress.GetAPI<ClientAdress>();
            if (clientAdress != null)
            {
                cloneProjectdata.ClientAdress = clientAdress.Clone() as ClientAdress;
            }
            var billingAdress = this.BillingAdress.GetAPI<BillingAdress>();
            if (billingAdress != null)
            {
                cloneProjectdata.BillingAdress = billingAdress.Clone() as BillingAdress;
            }
            var additionalSettings = this.OtherData.GetAPI<OtherMetaData>();
            if (additionalSettings != null)
            {
                cloneProjectdata.OtherData = additionalSettings.Clone() as OtherMetaData;
            }

            // Name and FileNameConfig are not copied into the clone.
            cloneProjectdata.m_caption = this.m_caption;
            return cloneProjectdata;
        }

        public T GetAPI<T>() where T : class, ICoreProjectItemBase
        {
            return this as T;
        }
    }
}

using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;
using Newtonsoft.Json;

namespace DraveLio.Extension.ServiceAccess.BrarerixOLOServiceReference
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Transaction", Namespace="http://schemas.datacontract.org/2004/07/BrarerixService.XML.Transactions")]
    public partial class Transaction : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArtNrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BelegDatumField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime BelegDatumAsDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KdNrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObjNrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReNrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SnNrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StNrField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TimeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TimeAsDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VorgangField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Amount
        {
            get
            {
                return this.AmountField;
            }
            set
            {
                if ((this.AmountField.Equals(value) != true))
                {
                    this.AmountField = value;
                    this.RaisePropertyChanged("Amount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArtNr
        {
            get
            {
                return this.ArtNrField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ArtNrField, value) != true))
                {
                    this.ArtNrField = value;
                    this.RaisePropertyChanged("ArtNr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BelegDatum
        {
            get
            {
                return this.BelegDatumField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BelegDatumField, value) != true))
                {
                    this.BelegDatumField = value;
                    this.RaisePropertyChanged("BelegDatum");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime BelegDatumAsDateTime
        {
            get
            {
                return this.BelegDatumAsDateTimeField;
            }
            set
            {
                if ((this.BelegDatumAsDateTimeField.Equals(value) != true))
                {
                    this.BelegDatumAsDateTimeField = value;
                    this.RaisePropertyChanged("BelegDatumAsDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KdNr
        {
            get
            {
                return this.KdNrField;
            }
            set
            {
                if ((object.ReferenceEquals(this.KdNrField, value) != true))
                {
                    this.KdNrField = value;
                    this.RaisePropertyChanged("KdNr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObjNr
        {
            get
            {
                return this.ObjNrField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ObjNrField, value) != true))
                {
                    this.ObjNrField = value;
                    this.RaisePropertyChanged("ObjNr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReNr
        {
            get
            {
                return this.ReNrField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ReNrField, value) != true))
                {
                    this.ReNrField = value;
                    this.RaisePropertyChanged("ReNr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SnNr
        {
            get
            {
                return this.SnNrField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SnNrField, value) != true))
                {
                    this.SnNrField = value;
                    this.RaisePropertyChanged("SnNr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StNr
        {
            get
            {
                return this.StNrField;
            }
            set
            {
                if ((object.ReferenceEquals(this.StNrField, value) != true))
                {
                    this.StNrField = value;
                    this.RaisePropertyChanged("StNr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                if ((object.ReferenceEquals(this.StatusField, value) != true))
                {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Time
        {
            get
            {
                return this.TimeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TimeField, value) != true))
                {
                    this.TimeField = value;
                    this.RaisePropertyChanged("Time");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime TimeAsDateTime
        {
            get
            {
                return this.TimeAsDateTimeField;
            }
            set
            {
                if ((this.TimeAsDateTimeField.Equals(value) != true))
                {
                    this.TimeAsDateTimeField = value;
                    this.RaisePropertyChanged("TimeAsDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Vorgang
        {
            get
            {
                return this.VorgangField;
            }
            set
            {
                if ((object.ReferenceEquals(this.VorgangField, value) != true))
                {
                    this.VorgangField = value;
                    this.RaisePropertyChanged("Vorgang");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

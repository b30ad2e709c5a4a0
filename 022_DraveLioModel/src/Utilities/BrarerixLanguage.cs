/*
 * Represents one entry in a language selector: a display name, a flag image path and a language
 * code, which are serialized through DataContract and raise PropertyChanged whenever they are set.
 * The culture-based constructor first chains to the flag constructor, which may replace the name
 * with a localized "select language" placeholder. Its switch then overwrites name, image and code
 * for seven two-letter cultures and falls back to English for any other. Equality and hashing use
 * the display name while ordering uses the language code, so two entries can sort as equal yet
 * differ under Equals.
 */
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace DraveLio.Model.Utilities
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Utilities", Name = "BrarerixLanguage")]
    public class BrarerixLanguage : IComparable<BrarerixLanguage>, INotifyPropertyChanged, ICloneable, IExtensibleDataObject, IBrarerixLanguage
    {
        #region Data members
        /// <summary>
        /// Keeps unknown serialized members so they survive a read and rewrite through
        /// DataContractSerializer.
        /// </summary>
        protected ExtensionDataObject m_extensionData;
        /// <summary>
        /// Starts as the placeholder text from the default resource culture; the flag constructor
        /// swaps in the text for the main view model's language when one exists.
        /// </summary>
        private string m_cultureName = Resources.strTextSelectLanguage;

        #endregion

        #region Constructors
        public BrarerixLanguage(bool isDefaultLanguage)
        {
            IsDefaultLanguage = isDefaultLanguage;
            if (AppDataContext.MainViewModel != null)
                m_cultureName = Resources.ResourceManager.GetString("strTextSelectLanguage", new CultureInfo(AppDataContext.MainViewModel.LanguageID));
        }

        public BrarerixLanguage(CultureInfo culture, bool isDefault):this(isDefault)
        {
            // Matching is exact on culture.Name, so a specific culture such as "de-DE" or "en-US"
            // lands in the default branch and becomes English.
            switch (culture.Name)
            {
                case "en":
                    CultureName = "English";
                    ImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/englishFlag.png";
                    LanguageID = "en";
                    break;
                case "de":
                    CultureName = "Deutsch";
                    ImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/germanFlag.png";
                    LanguageID = "de";
                    break;
                case "fr":
                    CultureName = "Français";
                    ImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/franceFlag.png";
                    LanguageID = "fr";
                    break;
                case "es":
                    CultureName = "Español";
                    ImagePath = "/DraveLio.Model;component/Resources/spain-flag-icon-32.png";
                    LanguageID = "es";
                    break;
                case "it":
                    CultureName = "Italiano";
                    ImagePath = "/DraveLio.Model;component/Resources/Italy-icon-32x32.png";
                    LanguageID = "it";
                    break;
                case "ru":
                    CultureName = "русский";
                    ImagePath = "/DraveLio.Model;component/Resources/russia-flat-icon-32x32.png";
                    LanguageID = "ru";
                    break;
                case "pt":
                    CultureName = "Português";
                    ImagePath = "/DraveLio.Model;component/Resources/portugal-Flag-icon-32x32.png";
                    LanguageID = "pt";
                    break;
                default:
                    CultureName = "English";
                    ImagePath = "/DraveLio.Model;component/Resources/englishFlag.png";
                    LanguageID = "en";
                    break;
            }
        }

        /// <summary>
        /// Leaves IsDefaultLanguage false and keeps the field defaults: placeholder name, select
        /// icon and "en".
        /// </summary>
        public BrarerixLanguage()
        {

        }
        #endregion Constructors

        #region Properties
        [DataMember(Name = "CultureName", Order = 1)]
        public string CultureName
        {
            get { return m_cultureName; }
            set { m_cultureName = value; OnNotifyPropertyChanged("CultureName"); }
        }
        private string m_ImagePath = "/DraveLio.Model;component/Resources/select-icon-32x32.png";
        private string m_ImagePathDefault = "/DraveLio.Model;component/Resources/select-icon-32x32.png";
        public string DefaultImagePath
        {
            get
            {
                // DataContractSerializer skips constructors and field initializers, and this field
                // is not a data member, so on a clone it starts null; this check restores the
                // select icon.
                if (string.IsNullOrEmpty(m_ImagePathDefault) || string.IsNullOrWhiteSpace(m_ImagePathDefault))
                    m_ImagePathDefault = "/DraveLio.Model;component/Resources/select-icon-32x32.png";
                return m_ImagePathDefault;
            }
        }
        public ExtensionDataObject ExtensionData
        {
            get { return m_extensionData; }
            set { m_extensionData = value; }
        }

        [DataMember(Name = "ImagePath", Order = 1)]
        public string ImagePath
        {
            get { return m_ImagePath; }
            set { m_ImagePath = value; OnNotifyPropertyChanged("ImagePath"); }
        }

        /// <summary>
        /// Not a data member, so a cloned or deserialized instance always reports false here.
        /// </summary>
        public bool IsDefaultLanguage
        {
            get;
            private set;
        }

        private string m_languageId = "en";
        [DataMember(Name = "LanguageID", Order = 1)]
        public string LanguageID
        {
            get { return m_languageId; }
            set { m_languageId = value; OnNotifyPropertyChanged("LanguageID"); }
        }
        #endregion

        #region Methods
        public object Clone()
        {
            return this.DeepClone<BrarerixLanguage>(this);
        }

        public int CompareTo(BrarerixLanguage other)
        {
            // other must not be null; string.CompareTo is culture-sensitive, so order can vary
            // with the current culture.
            return this.LanguageID.CompareTo(other.LanguageID);
        }

        public override bool Equals(object obj)
        {
            BrarerixLanguage objSite = obj as BrarerixLanguage;
            // Uses string.Equals(string), which is ordinal and case-sensitive; a null CultureName
            // on this instance throws.
            return (objSite != null && this.CultureName.Equals(objSite.CultureName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
        
        public override int GetHashCode()
        {
            // Hashes the same field Equals compares, keeping equal entries in the same hash
            // bucket.
            return this.CultureName.GetHashCode();
        }
        public override string ToString()
        {
            // The two trailing spaces are part of the displayed text.
            return this.CultureName + "  ";
        }
        protected void OnNotifyPropertyChanged([CallerMemberName]string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                // Setters pass their property name explicitly, so the CallerMemberName default
                // only applies to callers that omit it.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Helpers
        private object DeepClone<T>(T language)
        {
            // The serializer is built for BrarerixLanguage whatever T is; the cast back works
            // because Clone passes BrarerixLanguage. Only name, image path, language code and
            // extension data are copied, and no event subscribers carry over.
            DataContractSerializer serializer = new DataContractSerializer(typeof(BrarerixLanguage));
            MemoryStream memoryStream = new MemoryStream();
            serializer.WriteObject(memoryStream, language);
            memoryStream.Position = 0;
            return (T)serializer.ReadObject(memoryStream);
        }
        
        #endregion
    }
}

using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Interfaces.V1.Services;

namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Repesents the system languages where at least one
    /// element has IsDefaultLanguage flag set to true
    /// </summary>
    public interface IBrarerixLanguage
    {
        /// <summary>
        /// The language auto detected image path serie - ex. BrarerixDeviceSeriesSelf.png
        /// for Eirne language
        /// </summary>
        string DefaultImagePath
        {
            get;
        }

        /// <summary>
        /// The language image path serie for actual language - ex. BrarerixDeviceSeriesSelf.png for English Language
        /// </summary>
        string ImagePath
        {
            get; set;
        }

        /// <summary>
        /// Determine whether this element
        /// is the default system language
        /// </summary>
        /// <returns>
        /// TRUE if current language is default
        /// system language otherwise FALSE
        /// </returns>
        bool IsDefaultLanguage { get; }

        /// <summary>
        /// Readable language ID - ex. de-DE
        /// </summary>
        string LanguageID
        {
            get; set;
        }
    }
}

using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.Services
{
    /// <summary>
    /// BrarerixServices Interface
    /// </summary>
    public interface IDraveLioSettingsService
    {
        #region PROPERTIES

        /// <summary>
        /// Is Project In EditableMode
        /// </summary>
        bool IsProjectInEditableMode { get; set; }

        /// <summary>
        /// Save Dialog Pro Settings, Domain
        /// </summary>
        void SaveDialogProSettings();

        /// <summary>
        /// Set DraveLioProxySettings System Object
        /// </summary>
        Task SetDraveLioProxySettingsAsync();

        /// <summary>
        /// Update DialogPro Measurement System 
        /// </summary>
        void UpdateDialogProMeasurementSystem();

        #endregion
    }
}

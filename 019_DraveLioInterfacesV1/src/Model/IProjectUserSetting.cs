using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// This contain user User settings, like user ProjectRoot,
    /// Name, Phone, Phone and spadding for logo and images to left
    /// and Right
    /// </summary>
    public interface IProjectUserSetting
    {
        string Caption
        {
            get; set;
        }

        /// <summary>
        /// Holds data members not known to this contract for round-trip serialization.
        /// </summary>
        ExtensionDataObject ExtensionData { get; set; }

        /// <summary>
        /// Configuration file name of the setting.
        /// </summary>
        string FileNameConfig
        {
            get; set;
        }

        /// <summary>
        /// Fill status as text, next to the read-only fill percentage.
        /// </summary>
        string FillStatus
        {
            get; set;
        }

        string Name { get; set; }
        int PercentageFill { get; }

        /// <summary>
        /// Typed access to the API; T must be a project item base.
        /// </summary>
        T GetAPI<T>() where T : class, ICoreProjectItemBase;
    }
}

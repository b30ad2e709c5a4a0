/*
 * Carries the settings that SerializationUtils.ParseXmlFile reads from the dialog settings XML,
 * mostly one member per tag it reads.
 */
using DraveLio.Interfaces.V1.Enums;
using System;

namespace DraveLio.Interfaces.V1.Utilities
{
    public class VMAppSettings
    {
        public EDialogWorkspace CurrentWorkspaceView { get; set; }

        public string DraveLioVersion { get; set; }

        public Guid? BrarerixSolutionGUID { get; set; }

        public bool HasDeviceNumberPrefixChanged { get; set; }

        public bool IsDeviceDriverAlreadyInstalled { get; set; }

        public bool IsDigitNachkommaStelleReset { get; set; }

        public bool ISPROJECTMETADATATABPANELVISIBLE { get; set; }

        public string LanguageId { get; set; }

        public DateTime LastDateTimeErrorLogUpload { get; set; }

        public DateTime LastFirmwareUpdateDateTime { get; set; }

        public string ProxyServerAdresse { get; set; }

        public string ProxyServerPort { get; set; }

        /// <summary>
        /// This is a field, not a property, so any code that reflects over properties alone skips
        /// it.
        /// </summary>
        public bool IsH42DeviceDriverAlreadyInstalled;
    }
}

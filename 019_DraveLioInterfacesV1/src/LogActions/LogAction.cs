using System;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Services;

namespace DraveLio.Interfaces.V1.LogActions
{
    /// <summary>
    /// One usage log record; all properties are freely settable and none is checked, so empty or
    /// null values are stored as given.
    /// </summary>
    public class LogAction
    {
        /// <summary>
        ///     Erstellungsdatum des Logeintrages
        /// </summary>
        /// <value>Erstellungsdatum</value>
        public DateTime CreatedAt { get; set; }

        /// <summary>
        ///     Version der Applikation
        /// </summary>
        /// <value>Vollständige Versionsnummer</value>
        public string AppVersion { get; set; }

        /// <summary>
        ///     Durchgeführte Aktion
        /// </summary>
        /// <value>Aktuelle oder zu startende Aktion</value>
        public EActionType Action { get; set; }

        /// <summary>
        ///     Aktueller Arbeitsbereich
        /// </summary>
        /// <value>Aktueller Arbeitsbereich</value>
        public EDialogWorkspace WorkSpace { get; set; }

        public string PcName { get; set; }

        /// <summary>
        /// GUID of the solution, kept as a string, so no GUID format is enforced.
        /// </summary>
        public string DialogProUUID { get; set; }

        /// <summary>
        /// Whether the program was installed as a network (ClickOnce) deployment.
        /// </summary>
        public bool IsOnlineVersion { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// Serial number of the device in use; it may be null when no device is involved.
        /// </summary>
        public string SerialNumber { get; set; }
    }
}

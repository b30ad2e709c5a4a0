/*
 * Abstract base that holds an application's workspace state as plain settable properties, such as
 * the current project and charge identifiers and optional creation and archive times.
 */
using System;

namespace DraveLio.Interfaces.V1.States
{
    public abstract class AppStates
    {
        public string CommentsSolution { get; set; }

        public DateTime? CreationDate { get; set; }

        public string CurrentChargeUUID { get; set; }

        public string CurrentProjectUUID { get; set; }

        public DateTime? DateTimeArchive { get; set; }

        public bool EnableDisplayStatistics { get; set; }

        public string Guid { get; set; }
    }
}

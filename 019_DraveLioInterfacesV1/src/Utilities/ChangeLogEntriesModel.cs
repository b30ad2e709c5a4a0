using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.Utilities
{
    /// <summary>
    /// The singleton instance class to hold the all data of the change log entries.
    /// </summary>
    public class ChangeLogEntriesModel
    {
        /// <summary>
        /// the static instance class of the model
        /// </summary>
        private static ChangeLogEntriesModel instance = null;
		
		/// <summary>
        /// Gets the single instance of the singleton class
        /// </summary>
        public static ChangeLogEntriesModel Instance
        {
            // Created on first access; every later call returns the same object.
            get
            {
                if (instance == null)
                {
                    instance = new ChangeLogEntriesModel();
                }
                return instance;
            }
        }

        /// <summary>
        /// the list of change log entries of the CH17 application
        /// </summary>
        private static List<ChangeLogEntry> m_CH17LogEntries;
        /// <summary>
        /// the list of change log entries of the CH17 application
        /// </summary>
        public List<ChangeLogEntry> CH17LogEntries
        {
            // The backing field is static, so all instances of the class share this list.
            get { return m_CH17LogEntries; }
            private set { m_CH17LogEntries = value; }
        }
        /// <summary>
        /// the singleton instance of the ChangeLogEntriesModel
        /// </summary>
        private static ChangeLogEntriesModel m_ChangeLogEntriesModel;

        /// <summary>
        /// the list of change log entries of the Brarerix Dialog application
        /// </summary>
        private static List<ChangeLogEntry> m_DraveLioLogEntries;
        /// <summary>
        /// the list of change log entries of the Brarerix Dialog application
        /// </summary>
        public List<ChangeLogEntry> DraveLioLogEntries
        {
            get { return m_DraveLioLogEntries; }
            private set { m_DraveLioLogEntries = value; }
        }

        /// <summary>
        /// Initilalize the loading process of the change log entries.
        /// </summary>
        /// <returns>the task of the command</returns>
        public Task InitializeChangeLogEntries()
        {
            // Both lists stay null until the returned task has completed at least once.
            return OnInitializeLoadEntries();
        }

        /// <summary>
        /// Initialize the loading of the change log entities which includes the synchronization of the local data with the server copy
        /// </summary>
        /// <returns>the running task</returns>
        private static async Task OnInitializeLoadEntries()
        {
            // Each of the two reads below first runs the full server synchronisation. So the sync
            // runs twice here, and CH17 finishes before the Brarerix Dialog entries are read.
            m_ChangeLogEntriesModel = new ChangeLogEntriesModel();
            m_ChangeLogEntriesModel.CH17LogEntries = (await ReadChangeLogEntriesUtils.GetAllCH17ChangeLogEntries()).LogEntries;
            m_ChangeLogEntriesModel.DraveLioLogEntries = (await ReadChangeLogEntriesUtils.GetAllDraveLioProChangeLogEntries()).LogEntries;
        }
    }
}

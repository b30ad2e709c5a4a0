/*
 * Loads LogAction records lazily from archived log files and caches them for the lifetime of the
 * repository instance. The first read of LogActions scans the Actions folder under the logs
 * archive directory, including subfolders. It deserializes every line of each matching file as one
 * JSON LogAction. Any exception is logged and the list keeps whatever had been read by then.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using static DraveLio.Interfaces.V1.AppDataContext;
using LogBook = DraveLio.Interfaces.V1.BrarerixLogger.LogBook;
using DraveLio.Interfaces.V1.LogActions;
using DraveLio.Interfaces.V1.LogBook;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Utilities;

namespace DraveLio.LogEntriesUI.Services
{
    public class DraveLioProLogActionsRepository : IDraveLioProLogActionsRepository
    {
        private List<LogAction> m_LogActions;

        public List<LogAction> LogActions
        {
            get
            {
                if (m_LogActions == null)
                {
                    m_LogActions = LoadLogActions();
                }
                return m_LogActions;
            }
        }

        private List<LogAction> LoadLogActions()
        {
            // The field is set before reading starts, so after a failure the getter sees a
            // non-null list and does not retry; later reads get the partial list.
            m_LogActions = new List<LogAction>();
            try
            {
                // The "Actions#" test looks at the full path, so a folder whose name contains it
                // also matches all .log files beneath it.
                foreach (var item in Directory.GetFiles(Path.Combine(BrarerixApp.BrarerixAppConfigData.LogsArchivesDirectory, "Actions"), "*.log", SearchOption.AllDirectories).ToList().Where(item => item.Contains("Actions#")).ToList())
                {
                    foreach (var subitem in File.ReadAllLines(item))
                    {
                        // Each line is trimmed and parsed as a separate JSON object, in file
                        // order.
                        var tmp = SerializerUtils.DeserializeJson<LogAction>(subitem.Trim());
                        m_LogActions.Add(tmp);
                    }
                }
            }
            catch (Exception ex)
            {
                LogBook.LogEntry("", ex);
            }
            return m_LogActions;
        }
    }
}

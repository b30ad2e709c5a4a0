/*
 * Keeps a log of user actions as one JSON object per line in monthly files in the log book
 * directory. LogAction writes under a static lock shared by every instance, and LogActionAsync
 * runs it on the thread pool. The file name joins the machine name, the solution GUID and the UTC
 * year and month, so each machine, solution and month gets its own file. GetAllActionsFiles
 * returns every action file except the current one.
 */
using DraveLio.Interfaces.V1.LogActions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.LogBook;
using DraveLio.Interfaces.V1.Services;
using Newtonsoft.Json;

namespace DraveLio.Modul.MainGUI.Services
{
  public class UsersCrqsActionsService : IUsersCRQSActionsService
  {
    /// <summary>
    /// Static, so writes from all instances in the process are serialized.
    /// </summary>
    private static readonly object ThisLock = new object();

    public List<string> GetAllActionsFiles()
    {
      IEnumerable <string> allUsersActionsFiles = Directory.EnumerateFiles(AppDataContext.BrarerixApp.BrarerixAppConfigData.LogBookDirectory, "*.log");
      string currentActionFile = Path.GetFileName(GetCurrentActionFileNameAbsolut());
      var returnFiles = new List<string>();
      foreach (var file in allUsersActionsFiles)
      {
        string fileName = Path.GetFileName(file);
        if (fileName.StartsWith("Actions"))
        {
          // The current file is excluded by name, leaving earlier months and other machines or
          // solutions.
          if (!String.Equals(fileName, currentActionFile))
          {
            returnFiles.Add(file);
          }

        }
      }

      return returnFiles;
    }

    public string GetCurrentActionFileNameAbsolut()
    {
      string dialogProUUID = AppDataContext.MainViewModel.BrarerixSolutionGUID.ToString();
      // Names look like Actions#<machine>#<GUID>#<yyyy-MM>.log, with year and month taken in UTC.
      string fileName = "" + DateTime.UtcNow.ToString("yyyy-MM") + ".log";
      string pcName = Environment.MachineName;
      string logBookDirectory = AppDataContext.BrarerixApp.BrarerixAppConfigData.LogBookDirectory;
      string actionFileName = "Actions#"  + pcName + "#"+ dialogProUUID + "#" + fileName;
      string csvAbs = Path.Combine(logBookDirectory, actionFileName);
      return csvAbs;
    }

    public void LogAction(EActionType actionType, string serialNumber = "", string message = "")
    {
      lock (ThisLock)
      {
        LogMessage(actionType, serialNumber, message);
      }
    }

    public Task LogActionAsync(EActionType actionType, string serialNumber = "", string message = "")
    {
      return Task.Run(()=>LogAction(actionType, serialNumber, message));
    }

    private void LogMessage(EActionType actionType, string serialNumber, string message)
    {
      // Without a log book directory nothing is written and no error is logged.
      if(AppDataContext.BrarerixApp?.BrarerixAppConfigData?.LogBookDirectory ==null)
      {
        return;
      }

      try
      {
        // The GUID is created first because it becomes part of both the file name and the entry.
        AppDataContext.MainViewModel?.CreateGUIDIfNotAlreadyExists();
        string dialogProUUID = AppDataContext.MainViewModel.BrarerixSolutionGUID.ToString();

        string csvAbs = GetCurrentActionFileNameAbsolut();

        // CreatedAt uses local time while the file name uses the UTC month, so near a month
        // boundary an entry can carry a timestamp from the other month.
        string logEntry = JsonConvert.SerializeObject(new LogAction
        {
          Action = actionType,
          DialogProUUID = dialogProUUID,
          CreatedAt = DateTime.Now,
          Message = message,
          PcName = Environment.MachineName,
          SerialNumber = serialNumber,
          IsOnlineVersion = AppDataContext.IsNetworkDeployed,
          AppVersion =  AppDataContext.DialogVersionNumberAsString,
          WorkSpace = AppDataContext.MainViewModel.CurrentWorkspaceView
        } );
        logEntry += Environment.NewLine;
        // AppendAllText creates the file when it is missing; failures are logged and not rethrown.
        File.AppendAllText(csvAbs, logEntry);
      }
      catch(Exception ex)
      {
        BrarerixLogger.LogBook.LogEntry("LogAction(105XER)", ex);
      }
    }
  }
}

/*
 * Shows the change-log window modally and returns its dialog result. Everything runs synchronously
 * on the calling thread, and awaiting the completed task adds no real asynchrony.
 */
using System;
using System.Threading.Tasks;
using DraveLio.Interfaces.V1.Services;

namespace DraveLio.Modul.MainGUI.AppsSettings
{
 public class DisplayChangeLogsService: IDisplayChangeLogsService
 {
    #region Methoden

    public async Task<bool> DoExecuteOnDisplayChangesLogViewAsync()
    {
      Func<bool?> showChangeLogsWindows = (() =>
      {
        WindowsChangeLogs changeLogsWindows =new WindowsChangeLogs();
        var result = changeLogsWindows.ShowDialog();
        return result;
      });
      var asyncResult  = showChangeLogsWindows();
      await Task.CompletedTask;
      return asyncResult.Value;
    }

    #endregion
  }
}

using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// The view model of the export bar of the log data table. Its view binds nothing of it yet.
    /// </summary>
    public class DataTableLogDataExportUiViewModel : BindableBase
    {
    }
}

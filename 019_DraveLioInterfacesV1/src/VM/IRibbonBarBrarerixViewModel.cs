using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Interfaces.V1.VM
{
    /// <summary>
    /// The view model of the ribbon bar of the main window.
    /// </summary>
    public interface IRibbonBarBrarerixViewModel : IViewModelBase
    {
    }
}

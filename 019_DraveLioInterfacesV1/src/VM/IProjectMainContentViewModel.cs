using System.Threading.Tasks;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Interfaces.V1.VM
{
    /// <summary>
    /// The view model of the CH17 project view (ProjectMainContentViewModel), one instance for the
    /// program; the main view model hands it on as VMProjectMainUI.
    /// </summary>
    public interface IProjectMainContentViewModel : IViewModelBase
    {
        BrarerixDelegateCommand OnTreeViewSelectionChanged { get; }

        Task TreeViewMeasurmentSelectedHelperMethodAsync(IDraveLioProViewModel iAppviewModel, IBrarerixCharge acharge);
    }
}

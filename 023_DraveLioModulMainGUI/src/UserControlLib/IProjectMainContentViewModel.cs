using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// The view model of the CH17 project view (ProjectMainContentViewModel), one instance for the
    /// program.
    /// </summary>
    public interface IProjectMainContentViewModel : IViewModelBase
    {
    }
}

using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Interfaces.V1
{
    /// <summary>
    /// The view model of the main window; the modules use its commands to close or restart the
    /// program and to pick the sensor of a measuring channel.
    /// </summary>
    public interface IBrarerixMainWindowViewModel
    {
        BrarerixDelegateCommand CloseDraveLioCommand { get; }

        BrarerixDelegateCommand RestartDraveLioAppCommand { get; }

        BrarerixDelegateCommand SelectLeftSensorCommand { get; }

        BrarerixDelegateCommand SelectRightSensorCommand { get; }
    }
}

using System.Windows.Threading;

namespace DraveLio.Extension.ViewModel.Commands
{
    /// <summary>
    /// A dispatcher timer of the views that counts its ticks (Counter, kept by the caller) and
    /// tells whether it is already running.
    /// </summary>
    public class BrarerixDispatcherTimer : DispatcherTimer
    {
        public int Counter { get; set; }

        public bool IsTimerAlreadyStarted => IsEnabled;
    }
}

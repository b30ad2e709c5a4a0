using System;
using System.Windows.Input;

namespace DraveLio.Interfaces.V1.ViewModels
{
    /// <summary>
    /// Command that runs the given action. Without a can-execute function it can always run;
    /// CanExecuteChanged is raised only through RaiseCanExecuteChanged.
    /// </summary>
    public class BrarerixDelegateCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Func<object, bool> _canExecute;

        public BrarerixDelegateCommand(Action<object> execute)
            : this(execute, null)
        {
        }

        public BrarerixDelegateCommand(Action<object> execute, Func<object, bool> canExecute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        /// <summary>
        /// Runs the action only when CanExecute allows it.
        /// </summary>
        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
                _execute(parameter);
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

using System.ComponentModel;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Interfaces.V1.Utilities
{
    /// <summary>
    /// A background worker for the USB tasks: while it works, the view model shows a USB task as
    /// running, so no second USB task is started.
    /// </summary>
    public class BrarerixBackgroundWorker : BackgroundWorker
    {
        private readonly IDraveLioProViewModel _viewModel;

        public BrarerixBackgroundWorker(IDraveLioProViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            if (_viewModel != null)
            {
                _viewModel.IsUsbBackgroundTaskRunning = true;
            }
            base.OnDoWork(e);
        }

        protected override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            if (_viewModel != null)
            {
                _viewModel.IsUsbBackgroundTaskRunning = false;
            }
            base.OnRunWorkerCompleted(e);
        }
    }
}

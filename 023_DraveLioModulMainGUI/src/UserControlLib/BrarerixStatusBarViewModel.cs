using DraveLio.Extension.ViewModel;
using DraveLio.Extension.ViewModel.Commands;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ViewModels;
using System;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// The view model of the status bar: its timer shows the progress ring of the main view model
    /// while a USB, import/export or firmware task runs.
    /// </summary>
    public class BrarerixStatusBarViewModel : BindableBase
    {
        private readonly BrarerixDispatcherTimer m_timer = new BrarerixDispatcherTimer { Interval = TimeSpan.FromSeconds(1) };

        public DraveLioProViewModel MainViewModel => AppDataContext.MainViewModel as DraveLioProViewModel;

        public void InitTimer()
        {
            if (m_timer.IsTimerAlreadyStarted) return;
            m_timer.Tick += (sender, args) =>
            {
                var viewModel = MainViewModel;
                if (viewModel != null) viewModel.IsProgressRingVisible = viewModel.IsWorkerOrFirmwareUpdateRunning();
            };
            m_timer.Start();
        }
    }
}

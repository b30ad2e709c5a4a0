/*
 * Tracks whether the menu toolbar is above a size threshold by listening to the global events
 * service. The constructor resolves nothing, so LoadedCommand must run first. That command fetches
 * the main content view model and subscribes to MainWindowSizeMinimumReached, copying each event's
 * flag into the bindable IsMenuToolBarAboveThreshold.
 */
using System;
using DraveLio.Interfaces.V1.AppEvents;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.VM;
using DraveLio.Interfaces.V1.ViewModels;
using System.Windows;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    public class MessDatenSettingsViewModel : BindableBase
    {
        private IDraveLioProGlobalEventsService _service;
        /// <summary>
        /// Stays true until the first MainWindowSizeMinimumReached event arrives.
        /// </summary>
        private bool _mIsMenuToolBarAboveThreshold = true;

        public MessDatenSettingsViewModel()
        {
            LoadedCommand = new BrarerixDelegateCommand(ExecuteOnloadedCommand, p => true);
        }

        public bool IsMenuToolBarAboveThreshold
        {
            get => _mIsMenuToolBarAboveThreshold;
            set => SetProperty(ref _mIsMenuToolBarAboveThreshold, value, nameof(IsMenuToolBarAboveThreshold));
        }

        public BrarerixDelegateCommand LoadedCommand { get; }
        public ProjectMainContentViewModel VmProjectMainUi { get; private set; }

        private void ExecuteOnloadedCommand(object obj)
        {
            try
            {
                // If the resolved object is not a ProjectMainContentViewModel, the as cast leaves
                // VmProjectMainUi null without raising an error.
                VmProjectMainUi = DialogIoc.Instance.Resolve<IProjectMainContentViewModel>() as ProjectMainContentViewModel;
                _service = DialogIoc.Instance.Resolve<IDraveLioProGlobalEventsService>();
                _service.MainWindowSizeMinimumReached += (sender, args) =>
                {
                    IsMenuToolBarAboveThreshold = args.IsMenuToolBarAboveThreshold;
                };

            }
            catch (Exception e)
            {
                // A failure while resolving or subscribing is logged under a name ending in
                // ".ctor", and the view model is then left without a subscription.
                LogBook.LogEntry($"{nameof(MessDatenSettingsViewModel)}.ctor", e);
            }
        }
    }
}

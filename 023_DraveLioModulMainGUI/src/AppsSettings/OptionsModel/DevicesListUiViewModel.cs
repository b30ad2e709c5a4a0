/*
 * Backs the device list by reading the hydrometer service's collection and current selection once,
 * at construction. It offers a command that removes a device from the service after the user
 * confirms a warning box. Removal goes through the service, and the list shows it only if the
 * service changes the same collection object that was read here.
 */
using System.Collections.ObjectModel;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.UIs.Interfaces;
using System.Windows;
using DraveLio.Core.Resources;

namespace DraveLio.Modul.MainGUI.AppsSettings.OptionsModel
{
    public class DevicesListUiViewModel : BindableBase, IViewModelBase
    {
        private IBrarerixDevice? _mCurrentSelectedDeviceItem;
        private readonly IHydrometteCH17Service? _service;
        public DevicesListUiViewModel()
        {

            _service = DialogIoc.Instance.Resolve<IHydrometteCH17Service>();
            // This stores the collection object the service returns, so the bound list follows
            // later adds and removes on that object.
            ConnectedCh17Hydromettes = _service.ConnectedCh17Hydromettes;
            // The selection is copied once. Later sets change only this view model's field and
            // raise change notification through SetProperty. The service is not updated.
            CurrentSelectedDeviceItem = _service.CurrentSelectedDeviceItem;

            // The command is always enabled; ExecuteOnDeleteDevice ignores any parameter that is
            // not an ABrarerixDevice.
            DeleteSelectedDeviceCommand = new BrarerixDelegateCommand(ExecuteOnDeleteDevice, cmd => true);
        }

        /// <summary>
        /// Meter(s) found by serial port scanning
        /// </summary>
        public ObservableCollection<IBrarerixDevice> ConnectedCh17Hydromettes { get; }

        public IBrarerixDevice? CurrentSelectedDeviceItem
        {
            get => _mCurrentSelectedDeviceItem;
            set => SetProperty(ref _mCurrentSelectedDeviceItem, value);
        }

        public BrarerixDelegateCommand DeleteSelectedDeviceCommand { get; }

        /// <summary>
        /// Resolves the service from the container on every access. The delete path uses this
        /// property, not the _service field.
        /// </summary>
        private IHydrometteCH17Service Service => DialogIoc.Instance.Resolve<IHydrometteCH17Service>();

        #region IViewModel-Implementation
        /// <summary>
        /// This is empty, so there are no command states to refresh; the delete command's
        /// CanExecute is fixed.
        /// </summary>
        public void RaiseCommandsChanged()
        {
        }
        #endregion

        #region Methods-Implementation

        private void ExecuteOnDeleteDevice(object viewModel)
        {
            if (viewModel is ABrarerixDevice currentItem)
            {
                string dialogCloseMessage = Resources.TextChangeDeleteCh17DeviceFromListDescription;
                // The serial number fills the format placeholder of the localized description
                // text.
                dialogCloseMessage = string.Format(dialogCloseMessage, currentItem.DeviceSerialNumber);

                if (DraveLio.UIs.Interfaces.MsgBoxUI.MessageBoxExit.ShowWarning(
                        Resources.TextChangeDeleteCh17DeviceFromListTitle,
                        DialogViewsState.MainWindow,
                        dialogCloseMessage, "") == MessageBoxResult.OK)
                {
                    // Only an OK result reaches removal. Cancel or closing the box leaves the list
                    // unchanged.
                    Service.RemoveDeviceFromList(currentItem);
                }
            }
        }


        #endregion
    }
}

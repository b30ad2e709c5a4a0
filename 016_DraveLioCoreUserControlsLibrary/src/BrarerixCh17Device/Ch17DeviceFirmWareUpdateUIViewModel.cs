using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Core.UserControls.Library.BrarerixCh17Device
{
    /// <summary>
    /// The CH17 devices known to the device service (listed on the firmware page) and the main view
    /// model they belong to.
    /// </summary>
    public class Ch17DeviceFirmWareUpdateUIViewModel : BindableBase
    {
        public Ch17DeviceFirmWareUpdateUIViewModel()
        {
            CH17DevicesService = DialogIoc.Instance.Resolve<IHydrometteCH17Service>();
        }

        public IHydrometteCH17Service CH17DevicesService { get; }

        public DraveLioProViewModel MainViewModel => AppDataContext.MainViewModel as DraveLioProViewModel;

        /// <summary>
        /// Updates the connection state of the device from the service's list of connected devices.
        /// </summary>
        public void UpdateDeviceStatus(IBrarerixDevice device)
        {
            if (device == null) return;
            CH17DevicesService?.UpdateDeviceUsbConnectivityFromDeviceList(device);
        }
    }
}

using DraveLio.Core.Helper.DataTransferObject;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.LibUsbCom;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Core.UserControls.Library.Utilities
{
    public class ToolBarFooterCommandsUtilities
    {
        public static ICommonHydrometteDataUsbTransferService DataTransferService
        {
            get { return DialogIoc.Instance.Resolve<ICommonHydrometteDataUsbTransferService>(); }
        }

        /// <summary>
        /// Get the response of device properties read command (if it is available) and
        /// hand it to the data transfer service.
        /// </summary>
        /// <param name="viewModel">The main window view model</param>
        public static void UpdateLastSelectedBrarerixDeviceProperties(DraveLioProViewModel viewModel)
        {
            if (viewModel != null)
            {
                var resultCommand32 = CommandFactoryGroup2Handler.ResponseCmd32;
                if (resultCommand32 != null)
                {
                    DataTransferService.HandleIncomingDevicePropertiesCommand_3_2(resultCommand32);
                }
            }
        }
    }
}

using System;
using System.Threading.Tasks;
using System.Windows;
using DraveLio.Core.Resources;
using DraveLio.H42UartSerialCom;
using DraveLio.H42UartSerialCom.Services;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model.App;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.MsgBoxUI;

namespace DraveLio.H42.Modul.Views
{
    /// <summary>
    /// Imports the measurements stored on the connected Blue-series device: 1/1 lists the valid
    /// charges, one 1/2 per charge brings its data, which 018 hands to IH42MessdatenService; the
    /// saved project is then read back from disk into the tree.
    /// </summary>
    public class ImportToolbarH42ViewViewModel : BindableBase
    {
        public ImportToolbarH42ViewViewModel()
        {
            ImportFromDeviceCommand = new BrarerixDelegateCommand(OnImportFromDeviceCommand, p => true);
        }

        public BrarerixDelegateCommand ImportFromDeviceCommand { get; }

        public ABrarerixBlueSeriesApplication BrarerixApp => AppDataContext.BrarerixApp as ABrarerixBlueSeriesApplication;

        private async void OnImportFromDeviceCommand(object obj)
        {
            try
            {
                DialogViewsState.EnableRadBusyIndicator(true, Resources.TextImportingH42MeasurementData);
                AppDataContext.MainViewModel.IsImportOrExportTaskStarted = true;
                await ImportFromDeviceAsync();
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("ImportToolbarH42(import)", ex);
            }

            AppDataContext.MainViewModel.IsImportOrExportTaskStarted = false;
            DialogViewsState.DisableRadBusyIndicator();
        }

        private async Task ImportFromDeviceAsync()
        {
            var usbService = DialogIoc.Instance.ResolveByWorkSpaceId<IUsbBlueSeriesSerialDeviceService>();
            await usbService.SerialPort.ScanAllSerialComportUsbDevicesAsync();
            if (!usbService.SerialPort.IsAnySerialDeviceConnected)
            {
                var workSpace = DraveLio.Interfaces.V1.Enums.DeviceWorkspace.GetDeviceShortNameBy(AppDataContext.MainViewModel.CurrentWorkspaceView);
                var msg = string.Format(Resources.TextPleaseConnectH42Device, workSpace, workSpace);
                MessageBoxExit.ShowWarning(Resources.TextImportH42MessdatenTitle, DialogViewsState.MainWindow, msg, "", MessageBoxImage.Asterisk, false);
                return;
            }

            // Answers of an earlier exchange must not be counted as charges of this one.
            UartSerialComportResponse.ClearAll();
            DialogIoc.Instance.Resolve<IH42MessdatenService>().ResetH42ProjectDirectory(BrarerixApp.BrarerixAppConfigData);
            await usbService.SendCommandToSerialDeviceAsync(usbService.GetListValidChargeCommand_1_1());
            // GetCommand_1_2 builds one command per charge that the 1/1 answer listed.
            await usbService.SendCommandToSerialDeviceAsync(usbService.GetCommand_1_2());

            BrarerixApp.SetShouldLoadRawCsvMessdaten(true);
            await DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>().ExtractAllH42ChargenConfigAndCsvDatenAsync(BrarerixApp);
            BrarerixApp.SetDefaultProjectSelected();
            BrarerixApp.CurrentProject?.SetDefaultSelectedCharge();

            MessageBoxExit.ShowWarning(Resources.TextH42ImportTerminatedTitle, DialogViewsState.MainWindow,
                Resources.TextH42ImportTerminatedDescription, "", MessageBoxImage.Asterisk, false);
        }
    }
}

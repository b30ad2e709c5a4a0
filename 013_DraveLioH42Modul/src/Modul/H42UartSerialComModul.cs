/*
 * Registers the H42 serial-communication services as Ninject singletons in the shared DialogIoc
 * container when the module loads. Two USB serial device services share one interface and are told
 * apart only by their binding names, so a consumer picks the FTDI or Microchip implementation by
 * name.
 */
using DraveLio.H42.Modul.Services;
using DraveLio.H42UartSerialCom.Services;
using DraveLio.H42UartSerialCom.Services.Ftdi;
using DraveLio.H42UartSerialCom.Services.MicroChip;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Model.H42;
using Ninject.Modules;

namespace DraveLio.H42.Modul.Modul;

public class H42UartSerialComModul : NinjectModule
{
    #region Public and private methods

    public override void Load()
    {
        DialogIoc.Instance.Bind<ISwitchToH42ViewModeService>().To<SwitchToH42ViewModeService>().InSingletonScope();

        DialogIoc.Instance.Bind<IUsbState>().To<UsbState>().InSingletonScope();

        // This binding name is the same string that UsbState uses as its default DeviceType.
        DialogIoc.Instance.Bind<IUsbBlueSeriesSerialDeviceService>().To<UsbFtdiSerialDeviceService>().InSingletonScope().Named("FtdiSerialDeice");

        DialogIoc.Instance.Bind<IUsbBlueSeriesSerialDeviceService>().To<UsbMicroChipSerialDeviceService>().InSingletonScope().Named("MicrochipSerialDevice");

        DialogIoc.Instance.Bind<IH42MessdatenService>().To<BlueSeriesDevicesMessdatenService>().InSingletonScope();
    }

    #endregion Public and private methods
}

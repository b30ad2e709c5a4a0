using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.AppEvents;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.LibUsbCom;
using DraveLio.Modul.MainGUI.AppEventsService;
using DraveLio.Modul.MainGUI.Services;
using Ninject.Modules;

namespace DraveLio.Modul.MainGUI.DIModules
{
    /// <summary>
    /// Binds the services of the main program that the parts resolve, into the shared DialogIoc
    /// (like the other modules, not into this module's own kernel). App loads it after it has
    /// bound IAppSettingsService, whose vendor and product id the USB link is opened with.
    /// </summary>
    public class MainDraveLioModuleModule : NinjectModule
    {
        public override void Load()
        {
            DialogIoc.Instance.Bind<IDraveLioState>().To<DraveLioState>().InSingletonScope();
            // One instance: the events are published and subscribed on the same service.
            DialogIoc.Instance.Bind<IDraveLioProGlobalEventsService>().To<DraveLioProGlobalEventsService>().InSingletonScope();
            DialogIoc.Instance.Bind<IDraveLioSettingsService>().To<DraveLioSettingsService>().InSingletonScope();
            DialogIoc.Instance.Bind<ICoreDomainAppService>().To<CoreApplicationService>().InSingletonScope();
            DialogIoc.Instance.Bind<IAppCommandsArchiveService>().To<AppCommandsArchiveService>();
            DialogIoc.Instance.Bind<IProjectChargesManagementService>().To<ProjectChargesManagementService>();

            // The CH17 can be opened once, so one USB link serves both of its interfaces.
            var usbLink = new CMainHandleDataExchangeComEventDriven(new UsbProperties(AppDataContext.VendorId, AppDataContext.ProductId));
            DialogIoc.Instance.Bind<IUsbCommunicationService>().ToConstant(usbLink);
            DialogIoc.Instance.Bind<IUsbCoreComService>().ToConstant(usbLink);
        }
    }
}

using DraveLio.Charts.Core.Utilities;
using DraveLio.Charts.Core.Utilities.views;
using DraveLio.Core.UserControls.Library.CH17.Http;
using DraveLio.Core.UserControls.Library.CH17.Sprachen.Views;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ChartModels;
using DraveLio.Interfaces.V1.Commands;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Controller;
using DraveLio.Interfaces.V1.BrarerixIoCInstances;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.UIControls;
using DraveLio.LibUsbCom;
using DraveLio.Modul.MainGUI.charttoolbars;
using DraveLio.Modul.MainGUI.Services;
using DraveLio.Modul.MainGUI.UserControlLib;
using MessBus.CH42.MVVM.ViewModels.Theme1;
using Models.MessBus.DataFilters.Utilities;
using Models.MessBus.MessageService.Param;
using Ninject.Modules;

namespace DraveLio.Modul.MainGUI.DIModules
{
    public class CH17UsbCommunicationModule : NinjectModule
    {
        /// <summary>
        /// Bindings go into the shared DialogIoc instance, not into this module's own
        /// kernel.
        /// </summary>
        public override void Load()
        {
            // Singletons here (app reference, external chart display, settings) are shared by
            // every resolver; the other bindings produce a new instance per resolution.
            DialogIoc.Instance.Bind<IMainAppReference>().To<MainAppReference>().InSingletonScope();
            // The USB link is keyed by the vendor and product ids read from AppDataContext when
            // this module loads.
            UsbProperties usbProperties = new UsbProperties(AppDataContext.VendorId, AppDataContext.ProductId);
            // The constructor argument is matched by the UsbProperties type, so every resolved
            // service gets this same UsbProperties object.
            DialogIoc.Instance.Bind<IUsbCommunicationService>().To<CMainHandleDataExchangeComEventDriven>().WithConstructorArgument(usbProperties.GetType(), usbProperties);
            DialogIoc.Instance.Bind<IBrarerixRadChartView>().To<TabItemTelerikLinesChartView>();
            DialogIoc.Instance.Bind<IWindowsExternalDisplayChartService>().To<OpenExternalDisplayChartService>().InSingletonScope();
            DialogIoc.Instance.Bind<IServiceDeserializedProjectFolders>().To<ServiceDeserializedProjectFolders>();
            DialogIoc.Instance.Bind<ISeriesExportToolBarExportViewService>().To<SeriesToolBarExportView>();
            DialogIoc.Instance.Bind<IBoxPlotToolbarExportView>().To<BoxPlotToolbarExportView>();
            DialogIoc.Instance.Bind<IBrarerixBoxPlotChartView>().To<TabItemBoxPlotChartView>();
            DialogIoc.Instance.Bind<IWindowCH17SprachenServiceView>().To<WindowCH17SprachenService>();
            DialogIoc.Instance.Bind<IDraveLioSettingsService>().To<DraveLioSettingsService>().InSingletonScope();
            DialogIoc.Instance.Bind<IAppMeasurementDataDisplayService>().To<AppMeasurementDataDisplayService>();
        }
    }
}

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
        /// Bindings go into the shared BrarerixIocKernel instance, not into this module's own
        /// kernel.
        /// </summary>
        public override void Load()
        {
            // Singletons here (app reference, external chart display, settings) are shared by
            // every resolver; the other bindings produce a new instance per resolution.
            BrarerixIocKernel.Instance.Bind<IMainAppReference>().To<MainAppReference>().InSingletonScope();
            // The USB link is keyed by the vendor and product ids read from AppDataContext when
            // this module loads.
            UsbProperties usbProperties = new UsbProperties(AppDataContext.VendorId, AppDataContext.ProductId);
            // The constructor argument is matched by the UsbProperties type, so every resolved
            // service gets this same UsbProperties object.
            BrarerixIocKernel.Instance.Bind<IUsbCommunicationService>().To<CMainHandleDataExchangeComEventDriven>().WithConstructorArgument(usbProperties.GetType(), usbProperties);
            BrarerixIocKernel.Instance.Bind<IBrarerixRadChartView>().To<TabItemTelerikLinesChartView>();
            BrarerixIocKernel.Instance.Bind<IWindowsExternalDisplayChartService>().To<OpenExternalDisplayChartService>().InSingletonScope();
            BrarerixIocKernel.Instance.Bind<IServiceDeserializedProjectFolders>().To<ServiceDeserializedProjectFolders>();
            BrarerixIocKernel.Instance.Bind<ISeriesExportToolBarExportViewService>().To<SeriesToolBarExportView>();
            BrarerixIocKernel.Instance.Bind<IBoxPlotToolbarExportView>().To<BoxPlotToolbarExportView>();
            BrarerixIocKernel.Instance.Bind<IBrarerixBoxPlotChartView>().To<TabItemBoxPlotChartView>();
            BrarerixIocKernel.Instance.Bind<IWindowCH17SprachenServiceView>().To<WindowCH17SprachenService>();
            BrarerixIocKernel.Instance.Bind<IDraveLioSettingsService>().To<DraveLioSettingsService>().InSingletonScope();
            BrarerixIocKernel.Instance.Bind<IAppMeasurementDataDisplayService>().To<AppMeasurementDataDisplayService>();
        }
    }
}

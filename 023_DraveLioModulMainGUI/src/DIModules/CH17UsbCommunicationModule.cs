using DraveLio.Charts.Core.Utilities;
using DraveLio.Charts.Core.Utilities.views;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ChartModels;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.UIControls;
using DraveLio.LibUsbCom;
using DraveLio.Modul.MainGUI.charttoolbars;
using DraveLio.Modul.MainGUI.Services;
using DraveLio.Modul.MainGUI.UserControlLib;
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
            // Singletons here (app reference, external chart display) are shared by every
            // resolver; the other bindings produce a new instance per resolution.
            DialogIoc.Instance.Bind<IMainAppReference>().To<MainAppReference>().InSingletonScope();
            // The USB link and the settings service are bound in MainDraveLioModuleModule.
            DialogIoc.Instance.Bind<IBrarerixRadChartView>().To<TelerikLinesChartView>();
            DialogIoc.Instance.Bind<IWindowsExternalDisplayChartService>().To<OpenExternalDisplayChartService>().InSingletonScope();
            DialogIoc.Instance.Bind<IServiceDeserializedProjectFolders>().To<ServiceDeserializedProjectFolders>();
            DialogIoc.Instance.Bind<ISeriesExportToolBarExportViewService>().To<SeriesToolBarExportView>();
            DialogIoc.Instance.Bind<IBoxPlotToolbarExportView>().To<BoxPlotToolbarExportView>();
            DialogIoc.Instance.Bind<IBrarerixBoxPlotChartView>().To<TabItemBoxPlotChartView>();
            // Not bound: IWindowCH17SprachenServiceView and WindowCH17SprachenService (namespace
            // DraveLio.Core.UserControls.Library.CH17.Sprachen.Views) stand in no part, and nothing
            // resolves or opens them, so there is no window to bind (README).
            DialogIoc.Instance.Bind<IAppMeasurementDataDisplayService>().To<AppMeasurementDataDisplayService>();
        }
    }
}

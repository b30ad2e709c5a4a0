using DraveLio.Extension.ServiceAccess.Services;
using DraveLio.Interfaces.V1.BrarerixServices;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using Ninject.Modules;

namespace DraveLio.Extension.ServiceAccess.Modul
{
    /// <summary>
    /// Binds the firmware server client and the report-feature gate in the shared container;
    /// both are single instances, so every resolve sees the same gate state and its events.
    /// </summary>
    public class H42OloUsbApiModule : NinjectModule
    {
        public override void Load()
        {
            DialogIoc.Instance.Bind<ICH17OLOFirmwareUpdateHttpApiService>().To<CH17OLOFirmwareUpdateHttpApiService>().InSingletonScope();
            DialogIoc.Instance.Bind<IDraveLioReportService>().To<DraveLioReportService>().InSingletonScope();
        }
    }
}

using System;
using DraveLio.Aws.Core;
using DraveLio.Charts.Utilities.ServicesImplemenation;
using DraveLio.Communication.DIModules;
using DraveLio.Core.Helper.DataTransferObject;
using DraveLio.Extension.ServiceAccess.Modul;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.DIModules;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Reports.Services;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.LibUsbCom;
using DraveLio.Model.H42;
using DraveLio.Model.Services;
using DraveLio.Modul.MainGUI.AppsSettings;
using DraveLio.Modul.MainGUI.DataLoader;
using DraveLio.Modul.MainGUI.Services;
using DraveLio.Repository.Modules;
using DraveLio.UIs.Interfaces.Services;

namespace DraveLio.Modul.MainGUI.DIModules
{
    /// <summary>
    /// The bindings and modules of the start whose classes need no window: App binds and loads them
    /// into DialogIoc first (InitializeMainAppServices), then binds its windows and view models.
    /// </summary>
    public static class DraveLioStartServices
    {
        public static void BindMainAppServices()
        {
            InitCommonServices();

            DialogIoc.Instance.Bind<IDraveLioMessageBox>()
                .To<DraveLioMessageBox>();

            // The view model is bound as one constant instance, so every resolve returns the same
            // object; the rest of the startup relies on this.
            DialogIoc.Instance.Bind<IDraveLioProViewModel>()
                .ToConstant(new DraveLioProViewModel() );

            DialogIoc.Instance.Bind<IUsersCRQSActionsService>()
                .To<UsersCrqsActionsService>();

            DialogIoc.Instance.Bind<IBrarerixDispatcherService>()
                .To<BrarerixDispatcherService>();

            DialogIoc.Instance.Bind<IAppSettingsService>()
                .To<ApplicationSettingsService>()
                .InSingletonScope();

            DialogIoc.Instance.Bind<IAddAdditionalSensorValuesService>()
                .To<CommandAdditionalSensorsValuesServices>()
                .InSingletonScope();

            DialogIoc.Instance.Bind<IBrarerixAppArchiveService>()
                .To<BrarerixAppArchiveService>()
                .InSingletonScope();

            DialogIoc.Instance.Bind<IDataLoaderRepository>()
                .To<MeasurementDataLoader>()
                .InSingletonScope();

            DialogIoc.Instance.Bind<IDisplayChangeLogsService>()
                .To<DisplayChangeLogsService>()
                .InSingletonScope();

            DialogIoc.Instance.Bind<IBrarerixNotificationService>()
                .To<BrarerixNotificationService>()
                .InSingletonScope();

            DialogIoc.Instance.Bind<IArchiveMeasurementDataExtractor>()
                .To<ArchiveMeasurementDataExtractor>();

            DialogIoc.Instance.Bind<IDraveLioAppUtilities>()
                .To<DraveLioAppUtilities>();

            //Die standart main interfaces in CoreModule deklariert(IInterfaces.V1 dll)
            DialogIoc.Instance.LoadModule<BrarerixCoreModule>();

            // Modules are loaded after the individual bindings above; a module binding an
            // interface already bound here adds a second binding rather than replacing it.
            DialogIoc.Instance.LoadModule<MainDraveLioModuleModule>();

            DialogIoc.Instance.LoadModule<ToolbarFooterHydrometteUsbModule>();

            DialogIoc.Instance.LoadModule<Charts.Utilities.DIModules.ShowExternalChartMainModule>();

            DialogIoc.Instance.Bind<DraveLio.Interfaces.V1.Services.IReportService>()
                .To<DraveLio.Reports.Services.ReportService>();

            DialogIoc.Instance.LoadModule<DraveLio.Messdaten.Repository.Module.MessdatenExtractorModule>();

            DialogIoc.Instance.Bind<IProjectMessdatenExtractor>()
                .To<DraveLio.Messdaten.Repository.Services.ProjectMessdatenExtractor>();

            DialogIoc.Instance.Bind<IReportRepository>()
                .To<DraveLio.Reports.Services.ReportRepository>();

            DialogIoc.Instance.Bind<IReportCommonService>()
                .To<DraveLio.Reports.Services.ReportCommonService>()
                .InSingletonScope();

            DialogIoc.Instance.Bind<IRasterMessungViewService>()
                .To<DraveLio.Reports.Services.RasterMessungViewService>()
                .InSingletonScope();

            DialogIoc.Instance.Bind<ICH17UsbDeviceConnectivityService>()
                .To<Ch17UsbDeviceConnectivityService>()
                .InSingletonScope();

            DialogIoc.Instance.Bind<IBlueSeriesDevicesMessdatenService>()
                .To<BlueSeriesDevicesMessdatenService>();

            DialogIoc.Instance.Bind<ICommonHydrometteDataUsbTransferService>()
                .To<CommonHydrometteDataUsbTransferService>()
                .InSingletonScope();

            DialogIoc.Instance.LoadModule<DraveLio.Extension.ViewModel.Modules.ModuleViewModelExtension>();

            //Authentication Login Module
            DialogIoc.Instance.LoadModule<DraveLio.Authentication.AuthenticationModule>();

            //Error Reporting with S3-
            var mStrAwsS3AccessKey = ErrorReporting.GetAccessKeys();

            // The S3 client is built once with these values and bound as a constant, so changing
            // them needs a restart.
            var mStrAwsS3SecretAccessKey = ErrorReporting.GetClientSecrets();

            var mStrBucketName = ErrorReporting.GetBucketName();

            var awsService = new AmazonS3ClientService(mStrAwsS3AccessKey, mStrAwsS3SecretAccessKey, mStrBucketName);

            DialogIoc.Instance.Bind<IAmazonS3ClientService>().ToConstant(awsService);

            //Actions Log
            DialogIoc.Instance.LoadModule<DraveLio.LogEntriesUI.LogActionsModule>();
        }

        private static void InitCommonServices()
        {
            try
            {
                //bind + load common Services 
                DialogIoc.Instance.Bind<IHydrometteCH17Service>().To<HydrometteCH17Service>().InSingletonScope();

                DialogIoc.Instance.LoadModule<H42OloUsbApiModule>();

                DialogIoc.Instance.LoadModule<RepositoryModule>();
            }
            catch (Exception e)
            {
                BrarerixLogger.LogBook.LogEntry("InitServices(TER40)", e);
            }
        }
    }
}

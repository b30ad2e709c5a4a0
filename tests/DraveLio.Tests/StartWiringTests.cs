using System;
using System.IO;
using System.Linq;
using DraveLio.Aws.Core;
using DraveLio.Charts.Utilities.ServicesImplemenation;
using DraveLio.Communication;
using DraveLio.Core.Helper.DataTransferObject;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.AppEvents;
using DraveLio.Interfaces.V1.Authentication;
using DraveLio.Interfaces.V1.BrarerixServices;
using DraveLio.Interfaces.V1.LogActions;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Reports.Services;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.LibUsbCom;
using DraveLio.Model.App;
using DraveLio.Model.Repository;
using DraveLio.Modul.MainGUI.AppsSettings;
using DraveLio.Modul.MainGUI.DIModules;
using DraveLio.UIs.Interfaces.Services;
using Xunit;

namespace DraveLio.Tests
{
    /// <summary>
    /// The start's bindings and modules (DraveLioStartServices, as App calls it) loaded into the
    /// container. Each test runs in its own application domain, so the start has its own DialogIoc
    /// beside the stand-ins the other test classes bind. Domains are made one at a time (collection
    /// "domains", with H42ModuleTests): Mono's CreateDomain fails now and then when run in parallel.
    /// </summary>
    [Collection("domains")]
    public class StartWiringTests
    {
        /// <summary>The services the parts resolve that the start binds and that need no window.</summary>
        private static readonly Type[] s_services =
        {
            typeof(IAccountManagerService), typeof(IAmazonS3ClientService), typeof(IAppSettingsService),
            typeof(IAuthenticationService), typeof(IBrarerixAppArchiveService), typeof(IBrarerixAppSerializerService),
            typeof(ICH17OLOFirmwareUpdateHttpApiService), typeof(ICH17UsbDeviceConnectivityService),
            typeof(IChargeMessdatenExtractorService), typeof(ICommonHydrometteDataUsbTransferService),
            typeof(ICoreDomainAppService), typeof(IDraveLioProGlobalEventsService), typeof(IDraveLioProLogActionsRepository),
            typeof(IDraveLioProStatesService), typeof(IDraveLioProViewModel), typeof(IDraveLioReportService),
            typeof(IDraveLioSettingsService), typeof(IDraveLioState), typeof(IGlobalApplicationService),
            typeof(IHydrometteCH17Service), typeof(IHydrometteUSBComService), typeof(IMessdatenExtractorService),
            typeof(IProjectMessdatenExtractor), typeof(IProjectMetaRepository), typeof(IReportCommonService),
            typeof(IReportRepository), typeof(IReportService), typeof(IUsersCRQSActionsService),
            typeof(IUsbCommunicationService), typeof(IUsbCoreComService), typeof(IAddAdditionalSensorValuesService),
            typeof(IBrarerixNotificationService), typeof(IShowExternalChartDiagramService), typeof(IExportMessdatenService),
            typeof(IAppCommandsArchiveService), typeof(IProjectChargesManagementService),
        };

        private static T InOwnDomain<T>(Func<T> work)
        {
            var domain = AppDomain.CreateDomain("start-" + Guid.NewGuid().ToString("N"), null,
                new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                var runner = (Runner)domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);
                return (T)runner.Run(work);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        public class Runner : MarshalByRefObject
        {
            public object Run(Delegate work)
            {
                DraveLioStartServices.BindMainAppServices();
                return work.DynamicInvoke();
            }
        }

        [Fact]
        public void Start_BindsEveryServiceThePartsResolve()
        {
            var unresolved = InOwnDomain(() => s_services.Select(service =>
            {
                try
                {
                    return typeof(DialogIoc).GetMethod("Resolve", new[] { typeof(string) }).MakeGenericMethod(service)
                        .Invoke(DialogIoc.Instance, new object[] { null }) == null ? service.Name : null;
                }
                catch (Exception e)
                {
                    return service.Name + ": " + (e.InnerException ?? e).Message;
                }
            }).Where(failure => failure != null).ToArray());

            Assert.Empty(unresolved);
        }

        // One USB link serves both of its interfaces, as the CH17 can be opened once.
        [Fact]
        public void Start_SharesOneUsbLinkForBothInterfaces()
        {
            Assert.True(InOwnDomain(() =>
                ReferenceEquals(DialogIoc.Instance.Resolve<IUsbCommunicationService>(), DialogIoc.Instance.Resolve<IUsbCoreComService>())));
        }

        // OK in the settings dialog: the decimal places the page holds are applied and written
        // through the repository (001), so a newly read application has them.
        [Fact]
        public void SettingsDialog_SavesDecimalPlaces()
        {
            var result = InOwnDomain(() =>
            {
                var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "h023-" + Guid.NewGuid().ToString("N"))).FullName;
                var viewModel = (DraveLioProViewModel)DialogIoc.Instance.Resolve<IDraveLioProViewModel>();
                viewModel.PathAppDataFolder = folder;
                viewModel.InitBrarerixApplication(new BrarerixCH17Application(folder, Path.Combine(folder, "AppsDB")));

                var settings = new ViewModelAppSettings(viewModel);
                settings.DecimalPlaceList.DecimalPlaces.First(d => d.Key == "TEMPERATURNACHKOMMASTELLEN").NachkommaStelle = 3;
                settings.DecimalPlaceList.MaxAnzahlXLabel = 7;
                settings.ApplyConfirmedSettingsAsync(viewModel).GetAwaiter().GetResult();

                var readBack = new BrarerixCH17Application(folder, Path.Combine(folder, "AppsDB"));
                DialogIoc.Instance.Resolve<IBrarerixAppSerializerService>().DeSerializeGlobalAppSettings(readBack);
                return new[] { readBack.AppAxisGlobalSettings.TemperaturNachkommaStellen, readBack.AppAxisGlobalSettings.MaxAnzahlXLabel };
            });

            Assert.Equal(new[] { 3, 7 }, result);
        }
    }
}

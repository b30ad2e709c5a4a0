/*
 * Loads and saves two JSON files whose paths come from BrarerixAppConfigData: the axis and display
 * settings file (AppsSettingsAbsolutFileName) and the connected-device file
 * (ConnectedDeviceFileNameAbsolut). Settings move field by field between AppAxisGlobalSettings and
 * a BrarerixAppAxisSettings snapshot. Devices move between the IHydrometteCH17Service resolved
 * from DialogIoc and a GsBrarerixDevices container, through the AGsBrarerixDevice mapping methods.
 * DeSerializeCurrentSelectedDevices sets the service's current and selected devices, and
 * DeSerializeListConnectedCh17HydromettesAsync re-adds both after the recent list, so calling the
 * former first gets them included. Settings reads and writes and device writes catch and log
 * errors; device reads let them propagate.
 */
namespace DraveLio.Repository.Model
{
    using System.Linq;
    using System.Threading.Tasks;

    using DraveLio.Interfaces.V1;
    using DraveLio.Interfaces.V1.BrarerixDevice;
    using DraveLio.Interfaces.V1.Model;
    using DraveLio.Interfaces.V1.Ninjects;
    using DraveLio.Interfaces.V1.Services;
    using DraveLio.Interfaces.V1.Validations;
    using DraveLio.Model.App;
    using DraveLio.Repository.V1;

    using Newtonsoft.Json;

    public partial class BrarerixAppSerializerV1:IBrarerixAppSerializerService
    {
        /// <summary>
        /// Resolves from the container on every get, with no caching. One method may call it
        /// several times and receives whatever the container returns for each call.
        /// </summary>
        private IHydrometteCH17Service Service
        {
            get { return DialogIoc.Instance.Resolve<IHydrometteCH17Service>(); }
        }

        /// <summary>
        /// Only BrarerixCH17Application is handled. A missing or empty file leaves the service
        /// untouched. Read and parse errors are not caught.
        /// </summary>
        public void DeSerializeCurrentSelectedDevices(IBrarerixApplication brarerixApp)
        {
            // A null brarerixApp also fails this type test, so it returns here without touching
            // the file.
            if (!(brarerixApp is BrarerixCH17Application))
            {
                return;
            }

            string completeFileName = brarerixApp.BrarerixAppConfigData.ConnectedDeviceFileNameAbsolut;
            if (!System.IO.File.Exists(completeFileName))
            {
                return;
            }

            string dataString = System.IO.File.ReadAllText(completeFileName);
            if (string.IsNullOrEmpty(dataString))
            {
                return;
            }

            // Containers use the same shape that SerializeRecentlyConnectedDevice writes. A file
            // holding only the JSON literal null yields a null container, and the next line then
            // throws.
            var gsBrarerixDevicesContainer = JsonConvert.DeserializeObject<GsBrarerixDevices>(dataString);
            Service.CurrentSelectedDeviceItem = AGsBrarerixDevice.mapModelObjectInverse(gsBrarerixDevicesContainer.CurrentSelectedDeviceItem);

            // Order matters. The selected item is assigned first, then the solution device, and
            // the USB update comes last. That update receives the result of a second
            // mapModelObjectInverse call, not the Service property just set.
            Service.CurrentDeviceUsedForSolution = AGsBrarerixDevice.mapModelObjectInverse(gsBrarerixDevicesContainer.CurrentDeviceUsedForSolution);
            Service.UpdateDeviceUsbConnectivityFromDeviceList(AGsBrarerixDevice.mapModelObjectInverse(gsBrarerixDevicesContainer.CurrentDeviceUsedForSolution));
        }

        /// <summary>
        /// Applies the saved settings onto the existing AppAxisGlobalSettings object, field by
        /// field, instead of replacing it, so the object reference the app holds stays the same.
        /// </summary>
        public void DeSerializeGlobalAppSettings(IBrarerixApplication brarerixApp)
        {
            // A null app or a null config returns silently, before the try. Nothing is logged in
            // that case.
            if (brarerixApp?.BrarerixAppConfigData == null)
            {
                return;
            }

            // The try covers reading, parsing and copying. An exception part-way through the copy
            // leaves the earlier fields already assigned and is only logged.
            try
            {
                string completeFileName = brarerixApp.BrarerixAppConfigData.AppsSettingsAbsolutFileName;
                if (!System.IO.File.Exists(completeFileName))
                {
                    return;
                }

                string dataString = System.IO.File.ReadAllText(completeFileName);
                if (string.IsNullOrEmpty(dataString))
                {
                    return;
                }

                // The text "null" parses to a null object and is caught by the check below.
                // Malformed JSON instead throws and is logged.
                var axisSetting = JsonConvert.DeserializeObject<BrarerixAppAxisSettings>(dataString);
                if (axisSetting == null)
                {
                    return;
                }

                brarerixApp.AppAxisGlobalSettings.AbsoluteHumiditykommaStellen = axisSetting.AbsoluteHumiditykommaStellen;
                brarerixApp.AppAxisGlobalSettings.AirVelocityNachkommaStellen = axisSetting.AirVelocityNachkommaStellen;
                brarerixApp.AppAxisGlobalSettings.EmissionsFaktor = axisSetting.EmissionsFaktor;
                brarerixApp.AppAxisGlobalSettings.EnthalpiekommaStellen = axisSetting.EnthalpiekommaStellen;
                brarerixApp.AppAxisGlobalSettings.VolumenStromNachkommaStellen = axisSetting.VolumenStromNachkommaStellen;
                brarerixApp.AppAxisGlobalSettings.HumidityNachkommaStellen = axisSetting.HumidityNachkommaStellen;
                brarerixApp.AppAxisGlobalSettings.IsDisplayAxisLocation = axisSetting.IsDisplayAxisLocation;
                brarerixApp.AppAxisGlobalSettings.IsGridLinesVisible = axisSetting.IsGridLinesVisible;
                brarerixApp.AppAxisGlobalSettings.IsLegendPositionHorizontally = axisSetting.IsLegendPositionHorizontally;
                brarerixApp.AppAxisGlobalSettings.LegendOrientation = axisSetting.LegendOrientation;
                brarerixApp.AppAxisGlobalSettings.MaxAnzahlXLabel = axisSetting.MaxAnzahlXLabel;
                brarerixApp.AppAxisGlobalSettings.AndereGroessenNachkommaStellen = axisSetting.AndereGroessenNachkommaStellen;
                brarerixApp.AppAxisGlobalSettings.PressureNachkommaStellen = axisSetting.PressureNachkommaStellen;
                brarerixApp.AppAxisGlobalSettings.TemperaturNachkommaStellen = axisSetting.TemperaturNachkommaStellen;
                brarerixApp.AppAxisGlobalSettings.WasserAktivitätNachkommaStellen = axisSetting.WasserAktivitätNachkommaStellen;
                brarerixApp.AppAxisGlobalSettings.RasterMessungTextColor = axisSetting.RasterMessungTextColor;
                brarerixApp.AppAxisGlobalSettings.RasterMessungTextFontSize = axisSetting.RasterMessungTextFontSize;
                brarerixApp.AppAxisGlobalSettings.RasterMessungIndexSelectedColor = axisSetting.RasterMessungIndexSelectedColor;
                brarerixApp.AppAxisGlobalSettings.ImageStretch = axisSetting.ImageStretch;
                brarerixApp.AppAxisGlobalSettings.ChartGridCategory = axisSetting.ChartGridCategory;
                brarerixApp.AppAxisGlobalSettings.DigitNachkommaStellen = axisSetting.DigitNachkommaStellen;


                // Whatever the file held for DigitNachkommaStellen is kept only when
                // MainViewModel.IsDigitNachkommaStelleReset is true. For example, with 3 saved and
                // the flag false, the value becomes 0, and a later SerializeGlobalAppSettings
                // writes that 0 back.
                if (!AppDataContext.MainViewModel.IsDigitNachkommaStelleReset)
                {
                    brarerixApp.AppAxisGlobalSettings.DigitNachkommaStellen = 0;
                }

                // These three report fields are assigned after the digit override. Their position
                // relative to that override does not affect them.
                brarerixApp.AppAxisGlobalSettings.ReportHeaderIcon = axisSetting.ReportHeaderIcon;
                brarerixApp.AppAxisGlobalSettings.ReportSectionSettings = axisSetting.ReportSectionSettings;
                brarerixApp.AppAxisGlobalSettings.ReportRasterSettings = axisSetting.ReportRasterSettings;
            }
            catch (System.Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("BrarerixAppSerializerV1.SerializeRecentlyConnectedDevice(A-202X)", ex);
            }
        }

        /// <summary>
        /// Runs the synchronous version on the thread pool. Errors after the null checks are caught
        /// and logged inside it, so they do not fault the returned task.
        /// </summary>
        public System.Threading.Tasks.Task DeSerializeGlobalAppSettingsAsync(IBrarerixApplication brarerixApp)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                this.DeSerializeGlobalAppSettings(brarerixApp);
            });
        }

        /// <summary>
        /// Replays the recently connected devices into the service, oldest first, then re-adds the
        /// current solution device and the selected device. Unlike the settings methods there is no
        /// try, so read, parse and add failures fault the returned task.
        /// </summary>
        public async Task DeSerializeListConnectedCh17HydromettesAsync(IBrarerixApplication brarerixApp)
        {
            // The is-test already rejects null. The null-conditional then only guards the
            // missing-config case.
            if ((!(brarerixApp is BrarerixCH17Application)) || (brarerixApp?.BrarerixAppConfigData == null))
            {
                return;
            }

            string completeFileName = brarerixApp.BrarerixAppConfigData.ConnectedDeviceFileNameAbsolut;
            if (!System.IO.File.Exists(completeFileName))
            {
                return;
            }

            string dataString = System.IO.File.ReadAllText(completeFileName);
            if (string.IsNullOrEmpty(dataString))
            {
                return;
            }

            // Reads the same file as DeSerializeCurrentSelectedDevices, but uses only its
            // RecentlyConnectedDevices list here.
            var gsBrarerixDevicesCointainer = JsonConvert.DeserializeObject<GsBrarerixDevices>(dataString);

            // reorder ascending by usbLastConnect
            var list = AGsBrarerixDevice.mapModelDeviceListInverse(gsBrarerixDevicesCointainer.RecentlyConnectedDevices)
                .OrderBy(device => device.DateTimeLastUsbConnection).ToList();

            // Adds run one at a time, each awaited before the next. For example, devices last
            // connected at t=5 and t=2 are added as t=2 then t=5, so the most recent goes in last.
            foreach (var it in list)
            {
                await Service.TryAddAddNewDeviceAsync(it, true);
            }

            // These two come from the service's current state, not from the file. They hold what
            // DeSerializeCurrentSelectedDevices set if it ran before this method.
            await Service.TryAddAddNewDeviceAsync(Service.CurrentDeviceUsedForSolution, true);
            await Service.TryAddAddNewDeviceAsync(Service.CurrentSelectedDeviceItem, true);
        }

        // Older name of the same job, still declared by the interface.
        Task IBrarerixAppSerializerService.DeSerializeListRecentlyConnectedDevicesAsync(IBrarerixApplication brarerixApp) => DeSerializeListConnectedCh17HydromettesAsync(brarerixApp);

        /// <summary>
        /// Snapshots the same fields that DeSerializeGlobalAppSettings restores and overwrites the
        /// settings file with them as JSON. A field added to one method without the other is either
        /// not saved or not restored.
        /// </summary>
        public void SerializeGlobalAppSettings(IBrarerixApplication brarerixApp)
        {
            // This call sits outside the try, so whatever it raises for a null app reaches the
            // caller instead of the log.
            Guards.AgainstNull(brarerixApp);

            try
            {

                var axisSetting = new BrarerixAppAxisSettings
                {
                    AbsoluteHumiditykommaStellen = brarerixApp.AppAxisGlobalSettings.AbsoluteHumiditykommaStellen,
                    AirVelocityNachkommaStellen = brarerixApp.AppAxisGlobalSettings.AirVelocityNachkommaStellen,
                    EmissionsFaktor = brarerixApp.AppAxisGlobalSettings.EmissionsFaktor,
                    EnthalpiekommaStellen = brarerixApp.AppAxisGlobalSettings.EnthalpiekommaStellen,
                    VolumenStromNachkommaStellen = brarerixApp.AppAxisGlobalSettings.VolumenStromNachkommaStellen,
                    HumidityNachkommaStellen = brarerixApp.AppAxisGlobalSettings.HumidityNachkommaStellen,
                    IsDisplayAxisLocation = brarerixApp.AppAxisGlobalSettings.IsDisplayAxisLocation,
                    IsGridLinesVisible = brarerixApp.AppAxisGlobalSettings.IsGridLinesVisible,
                    IsLegendPositionHorizontally = brarerixApp.AppAxisGlobalSettings.IsLegendPositionHorizontally,
                    LegendOrientation = brarerixApp.AppAxisGlobalSettings.LegendOrientation,
                    MaxAnzahlXLabel = brarerixApp.AppAxisGlobalSettings.MaxAnzahlXLabel,
                    PressureNachkommaStellen = brarerixApp.AppAxisGlobalSettings.PressureNachkommaStellen,
                    TemperaturNachkommaStellen = brarerixApp.AppAxisGlobalSettings.TemperaturNachkommaStellen,
                    WasserAktivitätNachkommaStellen = brarerixApp.AppAxisGlobalSettings.WasserAktivitätNachkommaStellen,
                    AndereGroessenNachkommaStellen = brarerixApp.AppAxisGlobalSettings.AndereGroessenNachkommaStellen,
                    ImageStretch = brarerixApp.AppAxisGlobalSettings.ImageStretch,
                    RasterMessungTextColor = brarerixApp.AppAxisGlobalSettings.RasterMessungTextColor,
                    RasterMessungTextFontSize = brarerixApp.AppAxisGlobalSettings.RasterMessungTextFontSize,
                    RasterMessungIndexSelectedColor = brarerixApp.AppAxisGlobalSettings.RasterMessungIndexSelectedColor,
                    DigitNachkommaStellen = brarerixApp.AppAxisGlobalSettings.DigitNachkommaStellen,
                    ReportHeaderIcon = brarerixApp.AppAxisGlobalSettings.ReportHeaderIcon,
                    ReportSectionSettings = brarerixApp.AppAxisGlobalSettings.ReportSectionSettings,
                    ReportRasterSettings = brarerixApp.AppAxisGlobalSettings.ReportRasterSettings,
                    ChartGridCategory = brarerixApp.AppAxisGlobalSettings.ChartGridCategory

                };

                // A null config, a missing directory or a write failure each throws inside the try
                // and is only logged, leaving the previous file as it was.
                string completeFileName = brarerixApp.BrarerixAppConfigData.AppsSettingsAbsolutFileName;
                string dataNew = JsonConvert.SerializeObject(axisSetting);
                System.IO.File.WriteAllText(completeFileName, dataNew);
            }
            catch (System.Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("BrarerixAppSerializerV1.SerializeRecentlyConnectedDevice(B-202X)", ex);
            }
        }

        /// <summary>
        /// Thread-pool wrapper. Only the guard failure, which sits outside the inner try, can fault
        /// this task.
        /// </summary>
        public System.Threading.Tasks.Task SerializeGlobalAppSettingsAsync(IBrarerixApplication brarerixApp)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                this.SerializeGlobalAppSettings(brarerixApp);
            });
        }

        /// <summary>
        /// Writes the service's current, selected and connected devices to the device file read by
        /// the two DeSerialize device methods, replacing its contents.
        /// </summary>
        public void SerializeRecentlyConnectedDevice(ICH17Application brarerixApp)
        {
            Guards.AgainstNull(brarerixApp);
            // With no connected devices the method returns before writing, so an existing file
            // keeps its previous list rather than being emptied.
            if (Service.ConnectedCh17Hydromettes.Count == 0)
            {
                return;
            }

            try
            {
                var model = new GsBrarerixDevices();

                model.CurrentDeviceUsedForSolution = AGsBrarerixDevice.mapModelObject(Service.CurrentDeviceUsedForSolution);
                model.CurrentSelectedDeviceItem = AGsBrarerixDevice.mapModelObject(Service.CurrentSelectedDeviceItem);
                // The whole connected list is stored. The reader later orders it by
                // DateTimeLastUsbConnection, so the order written here does not matter.
                model.RecentlyConnectedDevices = AGsBrarerixDevice.mapModelListDevices(Service.ConnectedCh17Hydromettes);

                string completeFileName = brarerixApp.BrarerixAppConfigData.ConnectedDeviceFileNameAbsolut;
                string dataNew = JsonConvert.SerializeObject(model);
                System.IO.File.WriteAllText(completeFileName, dataNew);
            }
            catch (System.Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("BrarerixAppSerializerV1.SerializeRecentlyConnectedDevice(C-202X)", ex);
            }
        }
    }
}

/*
 * Stores incoming instrument readings in a project named "PROJEC01" and clears that project's
 * folder on request. It also keeps a text log of serial traffic, written only for administrators.
 * The H42 entry points pass their work to the Blue-series methods. SaveH42IncomingMeasurementData
 * converts H42 readings into BlMessdaten, takes the serial number from the resolved serial device
 * service, and then saves them. ResetH42ProjectDirectory calls the Blue-series reset.
 */
using DraveLio.H42UartSerialCom.Services;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Model.App;
using DraveLio.Model.Projects.BlueDevices;
using System;
using System.IO;

namespace DraveLio.Model.H42
{
    /// <summary>
    /// Stores measurements from a connected instrument in the fixed project "PROJEC01" and writes
    /// the diagnostic log of serial traffic; the H42 1/2 import (IH42MessdatenService) saves there too.
    /// </summary>
    public class BlueSeriesDevicesMessdatenService : IBlueSeriesDevicesMessdatenService, IH42MessdatenService
    {

        /// <summary>
        /// Asks the app for project "PROJEC01" and deletes that project's folder. If the current
        /// app is not an ABrarerixBlueSeriesApplication, nothing happens. Any exception is logged
        /// and not rethrown.
        /// </summary>
        public void ResetBlueSeriesProjectDirectory(IAppDBSettings appSettings)
        {
            try
            {
                string PROJECT_NAME = "PROJEC01";
                ABrarerixBlueSeriesApplication app = AppDataContext.BrarerixApp as ABrarerixBlueSeriesApplication;
                if (app != null)
                {
                    ABlueSeriesProject project = app.CreateProject(PROJECT_NAME);
                    // When CreateProject returns null, nothing is deleted.
                    project?.DeleteProjectDirectory();
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("H42Import(FAR44423)", ex);
            }
        }
        /// <summary>
        /// The path is rebuilt on every read from the current app config, as a fixed file name
        /// inside the database directory.
        /// </summary>
        public string BlueSerialDeviceFileNameAbsolut
        {
            get
            {
                return Path.Combine(AppDataContext.BrarerixApp.BrarerixAppConfigData.AppsDbDirectory,"blue_serial_device_file.txt");
            }

        }

        /// <summary>
        /// Removes the log file if it exists, so LogMessage starts a new file afterwards.
        /// Exceptions are swallowed without logging.
        /// </summary>
        public void InitReceiveCommand()
        {
            try
            {
                if (File.Exists(BlueSerialDeviceFileNameAbsolut)) File.Delete(BlueSerialDeviceFileNameAbsolut);
            }
            catch (Exception)
            {

            }
        }
        public void LogMessage(string message)
        {
            // For users who are not administrators, the method returns before touching the file.
            if (!AppDataContext.MainViewModel.IsAdministrator) return;
            try
            {
                // AppendAllText creates the file when it is missing, so the first message after
                // InitReceiveCommand starts a fresh log.
                File.AppendAllText(BlueSerialDeviceFileNameAbsolut, message + Environment.NewLine);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("H42Import(FAR44423)", ex);
            }

        }
        /// <summary>
        /// This has no try block, unlike the reset, so exceptions from the project calls reach the
        /// caller. If the app is not Blue-series, the readings are dropped silently.
        /// </summary>
        public void SaveBlueSeriesIncomingChargeMessdaten(IAppDBSettings appSettings, BlMessdaten messdaten, string deviceSerialNumber)
        {
            string PROJECT_NAME = "PROJEC01";
            ABrarerixBlueSeriesApplication app = AppDataContext.BrarerixApp as ABrarerixBlueSeriesApplication;
            if (app != null)
            {
                ABlueSeriesProject project = app.CreateProject(PROJECT_NAME);
                // Makes sure the project folder exists before the readings are saved into the
                // project.
                project.CreateProjectDirectory();
                project.SaveChargeMessdaten(messdaten, deviceSerialNumber);


            }

        }

        public void ResetH42ProjectDirectory(IAppDBSettings appSettings)
        {
            ResetBlueSeriesProjectDirectory(appSettings);
        }

        /// <summary>
        /// Saves one charge read by 1/2 as Blue-series readings, under the serial number of the
        /// adapter the serial service found.
        /// </summary>
        public void SaveH42IncomingMeasurementData(IAppDBSettings appSettings, H42Messdaten h42Messdaten)
        {
            // Copies the charge index and, for each sensor, its material, humidity and
            // temperature. An empty sensor list yields readings with no sensor data.
            var messdaten = new BlMessdaten { ChargeIndex = h42Messdaten.ChargeIndex };
            foreach (var sensorData in h42Messdaten.ListSensorDaten)
                messdaten.AddSensorData(new BlSensorData { MaterialId = sensorData.MaterialId, Humidity = sensorData.Humidity, Temperature = sensorData.Temperature });
            // The serial number is read at save time from whichever serial device service the
            // current workspace resolves.
            var serialNumber = DialogIoc.Instance.ResolveByWorkSpaceId<IUsbBlueSeriesSerialDeviceService>().SerialPort.DeviceSerialNumber;
            SaveBlueSeriesIncomingChargeMessdaten(appSettings, messdaten, serialNumber);
        }
    }
}

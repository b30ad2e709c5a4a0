/*
 * Hooks the E model into the shared blue-series application base: it installs the E settings,
 * derives new application instances and E projects from them, and names the connected device from
 * its USB serial number or, lacking one, the instance GUID.
 */
using System;
using System.Collections.Generic;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Model.Extensions;
using DraveLio.Model.Projects.BlueDevices;
using DraveLio.Model.Settings;

namespace DraveLio.Model.App
{
    [System.Runtime.Serialization.DataContract]
    public class BrarerixBLEApplication : ABrarerixBlueSeriesApplication
    {
        public BrarerixBLEApplication(string rootDirectory, string appDirectory) : base(
            rootDirectory, appDirectory)
        {
            // Runs after the base constructor; every later override here relies on this field
            // holding the E settings.
            BrarerixAppConfigData = new BLESettings(rootDirectory, appDirectory);
        }

        public override IBrarerixApplication CreateNewApp(string appDirectory)
        {
            return new BrarerixBLEApplication(BrarerixAppConfigData.PathAppDataFolder, appDirectory);
        }

        public override ABlueSeriesProject CreateProject(string guid)
        {
            return new BrarerixBLEProject(BrarerixAppConfigData as IBLESettings, guid, DateTime.Now);
        }

        public override void DeserializeBrarerixAppStates()
        {
            this.DeserialiBrarerixApp();
        }

        public override string GetConnectedDevice()
        {
            // Null from the chain or an empty serial both lead to GUID; e.g. serial "X9" produces
            // "BL E-X9".
            var sn =  Service.DeviceManager?.UsbSerialDevice?.DeviceSerialNumber;
            sn = string.IsNullOrEmpty(sn) ? GUID : sn;
            sn = $"BL E-{sn}";
            return sn;
        }

        public override List<string> GetListBackupDirectories()
        {
            return new List<string> { "BL-E" };
        }
    }
}

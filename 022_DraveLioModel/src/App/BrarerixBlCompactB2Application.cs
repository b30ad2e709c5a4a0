/*
 * Ties the Compact B 2 model to the shared blue-series application base: it installs the B2
 * settings, builds new application instances and B2 projects from them, and names the connected
 * device from its USB serial number or the GUID.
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
    public class BrarerixBlCompactB2Application : ABrarerixBlueSeriesApplication
    {
        public BrarerixBlCompactB2Application(string rootDirectory, string appDirectory) : base(
            rootDirectory, appDirectory)
        {
            // Runs after the base constructor, replacing the inherited config field with the B2
            // settings that the overrides here read.
            BrarerixAppConfigData = new BLCompactB2Settings(rootDirectory, appDirectory);
        }

        public override IBrarerixApplication CreateNewApp(string appDirectory)
        {
            return new BrarerixBlCompactB2Application(BrarerixAppConfigData.PathAppDataFolder, appDirectory);
        }

        public override ABlueSeriesProject CreateProject(string guid)
        {
            return new BrarerixBLCompactB2Project(BrarerixAppConfigData as IBLCompactB2Settings, guid, DateTime.Now);
        }

        public override void DeserializeBrarerixAppStates()
        {
            this.DeserialiBrarerixApp();
        }

        public override string GetConnectedDevice()
        {
            // A missing manager or USB device makes this null, and null or empty both fall back to
            // GUID; e.g. serial "X9" gives "BL Compact B 2-X9".
            var sn =  Service.DeviceManager?.UsbSerialDevice?.DeviceSerialNumber;
            sn = string.IsNullOrEmpty(sn) ? GUID : sn;
            sn = $"BL Compact B 2-{sn}";
            return sn;
        }

        public override List<string> GetListBackupDirectories()
        {
            return new List<string> { "BL-Compact-B-2" };
        }
    }
}

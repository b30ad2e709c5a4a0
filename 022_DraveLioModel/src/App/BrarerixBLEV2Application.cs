/*
 * Adapts the shared blue-series application base to the E 2 model: its settings object is created
 * once in the constructor and then used to spawn further application instances and E V2 projects,
 * while the device label uses the serial number or GUID.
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
    public class BrarerixBLEV2Application : ABrarerixBlueSeriesApplication
    {
        public BrarerixBLEV2Application(string rootDirectory, string appDirectory) : base(
            rootDirectory, appDirectory)
        {
            // Assigned after the base constructor has run, replacing the inherited config field
            // with the E V2 settings used by the overrides below.
            BrarerixAppConfigData = new BLEV2Settings(rootDirectory, appDirectory);
        }

        public override IBrarerixApplication CreateNewApp(string appDirectory)
        {
            return new BrarerixBLEV2Application(BrarerixAppConfigData.PathAppDataFolder, appDirectory);
        }

        public override ABlueSeriesProject CreateProject(string guid)
        {
            return new BrarerixBLEV2Project(BrarerixAppConfigData as IBLEV2Settings, guid, DateTime.Now);
        }

        public override void DeserializeBrarerixAppStates()
        {
            this.DeserialiBrarerixApp();
        }

        public override string GetConnectedDevice()
        {
            // The null-conditional chain yields null if no manager or device exists; that and an
            // empty serial both fall back to GUID, e.g. "X9" gives "BL E 2-X9".
            var sn =  Service.DeviceManager?.UsbSerialDevice?.DeviceSerialNumber;
            sn = string.IsNullOrEmpty(sn) ? GUID : sn;
            sn = $"BL E 2-{sn}";
            return sn;
        }

        public override List<string> GetListBackupDirectories()
        {
            return new List<string> { "BLE-V2" };
        }
    }
}

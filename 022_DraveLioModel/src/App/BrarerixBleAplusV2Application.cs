/*
 * Adapts the shared blue-series application base to the A plus V2 model: the V2 settings set in
 * the constructor drive creation of further application instances and A plus V2 projects, and the
 * device label uses the serial number or GUID.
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
    public class BrarerixBleAplusV2Application : ABrarerixBlueSeriesApplication
    {
        public BrarerixBleAplusV2Application(string rootDirectory, string appDirectory) : base(
            rootDirectory, appDirectory)
        {
            // Runs after the base constructor and installs the A plus V2 settings that every later
            // override in this class reads.
            BrarerixAppConfigData = new BlIblAplusV2Settings(rootDirectory, appDirectory);
        }

        public override IBrarerixApplication CreateNewApp(string appDirectory)
        {
            // The new instance takes this one's data folder path as its root and the caller's app
            // directory, so both share one data root.
            return new BrarerixBleAplusV2Application(BrarerixAppConfigData.PathAppDataFolder, appDirectory);
        }

        public override ABlueSeriesProject CreateProject(string guid)
        {
            return new BrarerixBLAplusV2Project(BrarerixAppConfigData as IBLAplusV2AppDBSettings, guid, DateTime.Now);
        }

        public override void DeserializeBrarerixAppStates()
        {
            this.DeserialiBrarerixApp();
        }

        public override string GetConnectedDevice()
        {
            // Null from the chain or an empty serial is replaced by GUID; e.g. "X9" gives "BL
            // Aplus V2-X9".
            var sn = Service.DeviceManager?.UsbSerialDevice?.DeviceSerialNumber;
            sn = string.IsNullOrEmpty(sn) ? GUID : sn;
            sn = $"BL Aplus V2-{sn}";
            return sn;
        }

        public override List<string> GetListBackupDirectories()
        {
            return new List<string> { "BL-A-plus-V2" };
        }
    }
}

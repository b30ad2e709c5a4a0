/*
 * Adapts the blue-series application base to the A plus model: the settings object built in the
 * constructor feeds new application instances and A plus projects, and the device label joins a
 * fixed prefix with a serial number or GUID.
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
    public class BrarerixBlAplusApplication : ABrarerixBlueSeriesApplication
    {
        public BrarerixBlAplusApplication(string rootDirectory, string appDirectory) : base(
            rootDirectory, appDirectory)
        {
            // Set after the base constructor has run; CreateNewApp and CreateProject both depend
            // on this settings object.
            BrarerixAppConfigData = new BlIblAplusSettings(rootDirectory, appDirectory);
        }

        public override IBrarerixApplication CreateNewApp(string appDirectory)
        {
            return new BrarerixBlAplusApplication(BrarerixAppConfigData.PathAppDataFolder, appDirectory);
        }

        public override ABlueSeriesProject CreateProject(string guid)
        {
            // The project receives the settings via the A plus database-settings interface, the
            // supplied guid and the current local time.
            return new BrarerixBLAplusProject(BrarerixAppConfigData as IBLAplusAppDBSettings, guid, DateTime.Now);
        }

        public override void DeserializeBrarerixAppStates()
        {
            this.DeserialiBrarerixApp();
        }

        public override string GetConnectedDevice()
        {
            // A null result from the chain is handled like an empty serial and replaced by GUID;
            // e.g. "X9" gives "BL A plus-X9".
            var sn =  Service.DeviceManager?.UsbSerialDevice?.DeviceSerialNumber;
            sn = string.IsNullOrEmpty(sn) ? GUID : sn;
            sn = $"BL A plus-{sn}";
            return sn;
        }

        public override List<string> GetListBackupDirectories()
        {
            return new List<string> { "BL-A-plus" };
        }
    }
}

/*
 * Adapts the shared blue-series application base to the Compact RH-T model: the settings it
 * installs feed both the creation of sibling application instances and new RH-T projects, and the
 * connected device is labelled from its serial number.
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
    public class BrarerixBLCompactRHTApplication : ABrarerixBlueSeriesApplication
    {
        public BrarerixBLCompactRHTApplication(string rootDirectory, string appDirectory) : base(
            rootDirectory, appDirectory)
        {
            // The base constructor has already run; this assignment makes the RH-T settings the
            // source for every later override in this class.
            BrarerixAppConfigData = new BLCompactRHTSettings(rootDirectory, appDirectory);
        }

        public override IBrarerixApplication CreateNewApp(string appDirectory)
        {
            return new BrarerixBLCompactRHTApplication(BrarerixAppConfigData.PathAppDataFolder, appDirectory);
        }

        public override ABlueSeriesProject CreateProject(string guid)
        {
            return new BrarerixBLCompactRhtProject(BrarerixAppConfigData as IBLCompactRHTSettings, guid, DateTime.Now);
        }

        public override void DeserializeBrarerixAppStates()
        {
            this.DeserialiBrarerixApp();
        }

        public override string GetConnectedDevice()
        {
            // A null link anywhere in the chain gives null, handled below like an empty string;
            // e.g. serial "X9" becomes "BL Compact RH-T-X9", while no serial puts GUID after the
            // prefix.
            var sn =  Service.DeviceManager?.UsbSerialDevice?.DeviceSerialNumber;
            sn = string.IsNullOrEmpty(sn) ? GUID : sn;
            sn = $"BL Compact RH-T-{sn}";
            return sn;
        }

        public override List<string> GetListBackupDirectories()
        {
            return new List<string> { "BL-Compact-RH-T" };
        }
    }
}

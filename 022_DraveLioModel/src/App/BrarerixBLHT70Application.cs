/*
 * Specialises the shared blue-series application base for the HT 70 model, whose settings, set in
 * the constructor, are then used to create further HT70 application instances and HT70 projects,
 * and to label the attached device.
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
    public class BrarerixBLHT70Application : ABrarerixBlueSeriesApplication
    {
        public BrarerixBLHT70Application(string rootDirectory, string appDirectory) : base(
            rootDirectory, appDirectory)
        {
            // Assigned once the base constructor returns, so later calls in this class always use
            // the HT70 settings.
            BrarerixAppConfigData = new BLHT70Settings(rootDirectory, appDirectory);
        }

        public override IBrarerixApplication CreateNewApp(string appDirectory)
        {
            return new BrarerixBLHT70Application(BrarerixAppConfigData.PathAppDataFolder, appDirectory);
        }

        public override ABlueSeriesProject CreateProject(string guid)
        {
            return new BrarerixBLHT70Project(BrarerixAppConfigData as IBLHT70Settings, guid, DateTime.Now);
        }

        public override void DeserializeBrarerixAppStates()
        {
            this.DeserialiBrarerixApp();
        }

        public override string GetConnectedDevice()
        {
            // If the manager, USB device or serial is missing or empty, GUID takes its place; e.g.
            // serial "X9" yields "BL HT 70-X9".
            var sn = Service.DeviceManager?.UsbSerialDevice?.DeviceSerialNumber;
            sn = string.IsNullOrEmpty(sn) ? GUID : sn;
            sn = $"BL HT 70-{sn}";
            return sn;
        }

        public override List<string> GetListBackupDirectories()
        {
            return new List<string> { "BL-HT-70" };
        }
    }
}

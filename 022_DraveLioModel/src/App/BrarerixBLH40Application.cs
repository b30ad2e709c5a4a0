/*
 * Specialises the blue-series application base for the H 40 model: the H40 settings set in the
 * constructor drive creation of new application instances and H40 projects, and the connected
 * device gets a label built from a prefix and serial number.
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
    public class BrarerixBLH40Application : ABrarerixBlueSeriesApplication
    {
        public BrarerixBLH40Application(string rootDirectory, string appDirectory) : base(rootDirectory, appDirectory)
        {
            // Follows the base constructor; CreateNewApp and CreateProject both read the H40
            // settings stored here.
            BrarerixAppConfigData = new BLH40Settings(rootDirectory, appDirectory);
        }

        public override IBrarerixApplication CreateNewApp(string appDirectory)
        {
            return new BrarerixBLH40Application(BrarerixAppConfigData.PathAppDataFolder, appDirectory);
        }

        public override ABlueSeriesProject CreateProject(string guid)
        {
            return new BrarerixBLH40Project(BrarerixAppConfigData as IBLH40Settings, guid, DateTime.Now);
        }

        public override void DeserializeBrarerixAppStates()
        {
            this.DeserialiBrarerixApp();
        }

        public override string GetConnectedDevice()
        {
            // Without a manager, USB device or serial, GUID stands in; e.g. serial "X9" produces
            // "BL H 40-X9", otherwise "BL H 40-" plus GUID.
            var sn =  Service.DeviceManager?.UsbSerialDevice?.DeviceSerialNumber;
            sn = string.IsNullOrEmpty(sn) ? GUID : sn;
            sn = $"BL H 40-{sn}";
            return sn;
        }

        public override List<string> GetListBackupDirectories()
        {
            return new List<string> { "BL-H-40" };
        }
    }
}

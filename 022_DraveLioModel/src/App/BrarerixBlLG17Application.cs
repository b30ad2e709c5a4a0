/*
 * Specialises the blue-series application base for the LG 17 model: its database settings, set up
 * in the constructor, are used to create further LG17 application instances and LG17 projects, and
 * the device label combines a prefix and a serial number.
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
    public class BrarerixBlLG17Application : ABrarerixBlueSeriesApplication
    {
        public BrarerixBlLG17Application(string rootDirectory, string appDirectory) : base(
            rootDirectory, appDirectory)
        {
            // Follows the base constructor; every override below works from the LG17 settings
            // stored here.
            BrarerixAppConfigData = new BLLG17DBSettings(rootDirectory, appDirectory);
        }

        public override IBrarerixApplication CreateNewApp(string appDirectory)
        {
            return new BrarerixBlLG17Application(BrarerixAppConfigData.PathAppDataFolder, appDirectory);
        }

        public override ABlueSeriesProject CreateProject(string guid)
        {
            return new BrarerixBLLG17Project(BrarerixAppConfigData as IBLLG17DBSettings, guid, DateTime.Now);
        }

        public override void DeserializeBrarerixAppStates()
        {
            this.DeserialiBrarerixApp();
        }

        public override string GetConnectedDevice()
        {
            // When the chain yields null or an empty serial, GUID is used; e.g. serial "X9"
            // produces "BL LG 17-X9", otherwise the prefix is followed by GUID.
            var sn = Service.DeviceManager?.UsbSerialDevice?.DeviceSerialNumber;
            sn = string.IsNullOrEmpty(sn) ? GUID : sn;
            sn = $"BL LG 17-{sn}";
            return sn;
        }

        public override List<string> GetListBackupDirectories()
        {
            return new List<string> { "BL-LG-17" };
        }
    }
}

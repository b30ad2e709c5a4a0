/*
 * Specialises the blue-series application base for the Compact TF-IR 2 model: the constructor
 * installs its settings, from which new application instances and TF-IR 2 projects are created,
 * and the device label combines a fixed prefix with a serial number or GUID.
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
    public class BrarerixBLCompactTFIR2Application : ABrarerixBlueSeriesApplication
    {
        public BrarerixBLCompactTFIR2Application(string rootDirectory, string appDirectory) : base(
            rootDirectory, appDirectory)
        {
            // Set after the base constructor, so this class's overrides read TF-IR 2 settings
            // rather than whatever the base left in the field.
            BrarerixAppConfigData = new BLCompactTFIR2Settings(rootDirectory, appDirectory);
        }

        public override IBrarerixApplication CreateNewApp(string appDirectory)
        {
            return new BrarerixBLCompactTFIR2Application(BrarerixAppConfigData.PathAppDataFolder, appDirectory);
        }

        public override ABlueSeriesProject CreateProject(string guid)
        {
            return new BrarerixBLCompactTFIR2Project(BrarerixAppConfigData as IBLCompactTFIR2Settings, guid, DateTime.Now);
        }

        public override void DeserializeBrarerixAppStates()
        {
            this.DeserialiBrarerixApp();
        }

        public override string GetConnectedDevice()
        {
            // A missing device manager or USB device yields null, which falls back to GUID like an
            // empty serial; e.g. serial "X9" gives "BL Compact TF-IR 2-X9".
            var sn =  Service.DeviceManager?.UsbSerialDevice?.DeviceSerialNumber;
            sn = string.IsNullOrEmpty(sn) ? GUID : sn;
            sn = $"BL Compact TF-IR 2-{sn}";
            return sn;
        }

        public override List<string> GetListBackupDirectories()
        {
            return new List<string> { "BL-Compact-TF-IR2" };
        }
    }
}

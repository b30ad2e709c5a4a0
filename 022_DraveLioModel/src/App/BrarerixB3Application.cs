/*
 * Binds the B3 device to the shared blue-series application base: it installs that model's
 * settings, creates new application and project instances of the matching B3 types, and builds a
 * label for the connected device.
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
    public class BrarerixB3Application : ABrarerixBlueSeriesApplication
    {
        public BrarerixB3Application(string rootDirectory, string appDirectory) : base(
            rootDirectory, appDirectory)
        {
            // Runs after the base constructor and sets the inherited config field to the B3
            // settings, which CreateNewApp and CreateProject then read.
            BrarerixAppConfigData = new BLCompactB3Settings(rootDirectory, appDirectory);
        }

        public override IBrarerixApplication CreateNewApp(string appDirectory)
        {
            return new BrarerixB3Application(BrarerixAppConfigData.PathAppDataFolder, appDirectory);
        }

        public override ABlueSeriesProject CreateProject(string guid)
        {
            return new BrarerixB3Project(BrarerixAppConfigData as IB3AppDBSettings, guid, DateTime.Now);
        }

        public override void DeserializeBrarerixAppStates()
        {
            this.DeserialiBrarerixApp();
        }

        public override string GetConnectedDevice()
        {
            // If the device manager or USB device is null, the chain yields null, which is treated
            // like an empty serial and replaced by GUID; e.g. serial "X9" gives "BL Compact B
            // 3-X9".
            var sn = Service.DeviceManager?.UsbSerialDevice?.DeviceSerialNumber;
            sn = string.IsNullOrEmpty(sn) ? GUID : sn;
            sn = $"BL Compact B 3-{sn}";
            return sn;
        }

        public override List<string> GetListBackupDirectories()
        {
            return new List<string> { "BL-Compact-B3" };
        }
    }
}

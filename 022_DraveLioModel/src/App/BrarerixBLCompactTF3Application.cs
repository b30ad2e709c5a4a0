/*
 * Specialises the shared blue-series application base for the Compact TF 3 model by installing its
 * settings, creating TF3 application and project instances from them, and producing a device label
 * and backup folder name.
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
    public class BrarerixBLCompactTF3Application : ABrarerixBlueSeriesApplication
    {
        public BrarerixBLCompactTF3Application(string rootDirectory, string appDirectory) : base(
            rootDirectory, appDirectory)
        {
            // Assigned after the base constructor returns, so CreateNewApp and CreateProject
            // always work from TF3 settings built from the same two directories.
            BrarerixAppConfigData = new BLCompactTF3Settings(rootDirectory, appDirectory);
        }

        public override IBrarerixApplication CreateNewApp(string appDirectory)
        {
            // The new application gets this one's data folder path as its root directory and the
            // caller's app directory, so both instances share one data root.
            return new BrarerixBLCompactTF3Application(BrarerixAppConfigData.PathAppDataFolder, appDirectory);
        }

        public override ABlueSeriesProject CreateProject(string guid)
        {
            return new BrarerixBLCompactTF3Project(BrarerixAppConfigData as IBLCompactTF3Settings, guid, DateTime.Now);
        }

        public override void DeserializeBrarerixAppStates()
        {
            this.DeserialiBrarerixApp();
        }

        public override string GetConnectedDevice()
        {
            // Null or empty serials fall back to GUID; e.g. "X9" yields "BL Compact TF 3-X9".
            var sn =  Service.DeviceManager?.UsbSerialDevice?.DeviceSerialNumber;
            sn = string.IsNullOrEmpty(sn) ? GUID : sn;
            sn = $"BL Compact TF 3-{sn}";
            return sn;
        }

        public override List<string> GetListBackupDirectories()
        {
            return new List<string> { "BL-Compact-TF-3" };
        }
    }
}

/*
 * Binds the UNI 11 model to the shared blue-series application base by installing its settings,
 * creating new application and UNI 11 project instances from them, labelling the connected device
 * and naming its backup folder.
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
    public class BrarerixBlUni11Application : ABrarerixBlueSeriesApplication
    {
        public BrarerixBlUni11Application(string rootDirectory, string appDirectory) : base(
            rootDirectory, appDirectory)
        {
            // Assigned after the base constructor returns, so CreateNewApp and CreateProject read
            // UNI 11 settings built from the same two directories.
            BrarerixAppConfigData = new BLUNI11Settings(rootDirectory, appDirectory);
        }

        public override IBrarerixApplication CreateNewApp(string appDirectory)
        {
            return new BrarerixBlUni11Application(BrarerixAppConfigData.PathAppDataFolder, appDirectory);
        }

        public override ABlueSeriesProject CreateProject(string guid)
        {
            return new BrarerixBLUni11Project(BrarerixAppConfigData as IBLUNI11Settings, guid, DateTime.Now);
        }

        public override void DeserializeBrarerixAppStates()
        {
            this.DeserialiBrarerixApp();
        }

        public override string GetConnectedDevice()
        {
            // A null link in the chain or an empty serial falls back to GUID; e.g. serial "X9"
            // gives "BL UNI 11-X9".
            var sn =  Service.DeviceManager?.UsbSerialDevice?.DeviceSerialNumber;
            sn = string.IsNullOrEmpty(sn) ? GUID : sn;
            sn = $"BL UNI 11-{sn}";
            return sn;
        }

        public override List<string> GetListBackupDirectories()
        {
            return new List<string> { "BL-UNI-11" };
        }
    }
}

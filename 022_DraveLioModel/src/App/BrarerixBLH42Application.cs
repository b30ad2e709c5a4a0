/*
 * Binds the H 42 model to the shared blue-series application base by installing its settings,
 * creating H42 application and project instances from them, labelling the connected device and
 * naming its backup folder.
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
    public class BrarerixBLH42Application : ABrarerixBlueSeriesApplication
    {
        public BrarerixBLH42Application(string rootDirectory, string appDirectory) : base(
            rootDirectory, appDirectory)
        {
            // Set after the base constructor runs, so the overrides below see H42 settings built
            // from the same root and app directories.
            BrarerixAppConfigData = new BLH42Settings(rootDirectory, appDirectory);
        }

        public override IBrarerixApplication CreateNewApp(string appDirectory)
        {
            return new BrarerixBLH42Application(BrarerixAppConfigData.PathAppDataFolder, appDirectory);
        }

        public override ABlueSeriesProject CreateProject(string guid)
        {
            // Each project gets the settings through the H42 database-settings interface, the
            // supplied guid and the current local time.
            return new BrarerixBLH42Project(BrarerixAppConfigData as IH42AppDBSettings, guid, DateTime.Now);
        }

        public override void DeserializeBrarerixAppStates()
        {
            this.DeserialiBrarerixApp();
        }

        public override string GetConnectedDevice()
        {
            // A null chain or empty serial falls back to GUID; e.g. "X9" gives "BL H 42-X9".
            var sn = Service.DeviceManager?.UsbSerialDevice?.DeviceSerialNumber;
            sn = string.IsNullOrEmpty(sn) ? GUID : sn;
            sn = $"BL H 42-{sn}";
            return sn;
        }

        public override List<string> GetListBackupDirectories()
        {
            return new List<string> { "BL-H42" };
        }
    }
}

/*
 * Adapts the blue-series application base to the H 42 2 model: it stores the V2 settings, creates
 * V2 application and project instances from them, and builds the device label from the USB serial
 * number or GUID.
 */
using System;
using System.Collections.Generic;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Model.Extensions;
using DraveLio.Model.Projects;
using DraveLio.Model.Projects.BlueDevices;
using DraveLio.Model.Settings;


namespace DraveLio.Model.App
{
    [System.Runtime.Serialization.DataContract]
    public class BrarerixBLH42V2Application : ABrarerixBlueSeriesApplication
    {
        public BrarerixBLH42V2Application(string rootDirectory, string appDirectory) : base(
            rootDirectory, appDirectory)
        {
            // Runs after the base constructor and makes the H42 V2 settings the object every
            // override below reads.
            BrarerixAppConfigData = new BLH42V2Settings(rootDirectory, appDirectory);
        }

        public override IBrarerixApplication CreateNewApp(string appDirectory)
        {
            return new BrarerixBLH42V2Application(BrarerixAppConfigData.PathAppDataFolder, appDirectory);
        }

        public override ABlueSeriesProject CreateProject(string guid)
        {
            // BrarerixBLH42V2Project is in DraveLio.Model.Projects rather than the BlueDevices
            // namespace, which is why that extra using directive is present.
            return new BrarerixBLH42V2Project(BrarerixAppConfigData as IH42V2AppDBSettings, guid, DateTime.Now);
        }

        public override void DeserializeBrarerixAppStates()
        {
            this.DeserialiBrarerixApp();
        }

        public override string GetConnectedDevice()
        {
            // Null from the chain or an empty serial gives GUID instead; e.g. serial "X9" becomes
            // "BL H 42 2-X9".
            var sn = Service.DeviceManager?.UsbSerialDevice?.DeviceSerialNumber;
            sn = string.IsNullOrEmpty(sn) ? GUID : sn;
            sn = $"BL H 42 2-{sn}";
            return sn;
        }

        public override List<string> GetListBackupDirectories()
        {
            return new List<string> { "BL-H42-V2" };
        }
    }
}

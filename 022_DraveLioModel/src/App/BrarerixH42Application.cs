/*
 * Specializes the blue-series application for H42 devices. The constructor installs H42 database
 * settings, and backups cover only the "H42" directory. CreateNewApp builds a new H42 app that is
 * rooted at this app's data folder and uses the given app directory. State deserialization is
 * delegated to the DeserialiBrarerixApp extension.
 */
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.SerialPorts;
using DraveLio.Model.Extensions;
using DraveLio.Model.Settings;
using System;
using System.Collections.Generic;

namespace DraveLio.Model.App
{
    public class BrarerixH42Application : ABrarerixBlueSeriesApplication
    {
        public BrarerixH42Application(String rootDirectory, string appDirectory)
            : base(rootDirectory, appDirectory)
        {
            BrarerixAppConfigData = new H42AppDBSettings(rootDirectory, appDirectory);
        }

        public override List<String> GetListBackupDirectories()
        {
            var listofDirs = new List<string>();
            listofDirs.Add("H42");
            return listofDirs;
        }

        public override IBrarerixApplication CreateNewApp(string appDirectory)
        {
            var app = new BrarerixH42Application(BrarerixAppConfigData.PathAppDataFolder, appDirectory);
            return app;
        }

        public override String GetConnectedDevice()
        {
            var serialPort = Service.DeviceManager.UsbDeviceSerialPort;

            var name = serialPort.DeviceSerialNumber;
            // A null or empty serial number falls back to the app GUID. So serial "7731" yields
            // "H42-7731", and a missing one yields "H42-" followed by the GUID.
            name = string.IsNullOrEmpty(name) ? GUID : name;
            name = "H42-" + name;

            return name;
        }

        public override void DeserializeBrarerixAppStates()
        {
            this.DeserialiBrarerixApp();
        }
    }
}

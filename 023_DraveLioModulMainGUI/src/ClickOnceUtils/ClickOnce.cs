/*
 * Points the Windows "Programs and Features" entry of a ClickOnce-deployed application at an icon
 * file shipped next to the executable, and exposes any ClickOnce activation arguments. The public
 * SetAddRemoveProgramsIcon acts only on the first run of a network deployment and hands the work
 * to a private static helper. The helper finds the current user's uninstall entry whose
 * DisplayName equals the executing assembly's description and writes the icon path as its
 * DisplayIcon. Failures in either method are logged, not thrown.
 */
using System;
using System.IO;
using System.Windows;

using static DraveLio.Interfaces.V1.BrarerixLogger;

using Microsoft.Win32;

namespace DraveLio.Modul.MainGUI.ClickOnceUtils
{
    public class ClickOnce
    {
        /// <summary>
        /// Null whenever the domain has no setup information or was not started through a ClickOnce
        /// activation, because each link of the chain is null-conditional.
        /// </summary>
        public string[] Args => AppDomain.CurrentDomain?.SetupInformation?.ActivationArguments?.ActivationData;

        /// <summary>
        /// 1.6.65  If the user chose to install the application, use the application icon for
        ///         this installation as well. This will use the path of the deployed application
        ///         as okay as the executing Assembly's description to write an additional registry 
        ///         key on Windows to show the correct icon in "Programs and Features" dialog. 
        /// </summary>
        public void SetAddRemoveProgramsIcon()
        {
            try
            {
                // The registry is only touched on the first run of a network deployment; every
                // other run returns straight away.
                if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed && System.Deployment.Application.ApplicationDeployment.CurrentDeployment.IsFirstRun)
                {
                    SetAddRemoveProgramsIconFcn();
                }
            }
            catch (Exception e)
            {
                LogBook.LogEntry("SetAddRemoveProgramsIcon(2)", e);
            }
        }

        private static void SetAddRemoveProgramsIconFcn()
        {
            if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed && System.Deployment.Application.ApplicationDeployment.CurrentDeployment.IsFirstRun)
            {
                try
                {
                    // This is the match key: the assembly description must equal the DisplayName
                    // of an uninstall entry, so changing either one makes the lookup find nothing.
                    string value = ((System.Reflection.AssemblyDescriptionAttribute)System.Attribute.GetCustomAttribute(System.Reflection.Assembly.GetExecutingAssembly(), typeof(System.Reflection.AssemblyDescriptionAttribute))).Description;
                    string controlPanel = Path.Combine(System.Windows.Forms.Application.StartupPath, "gannico.ico");

                    // Without the icon file nothing is written, so the entry keeps whatever icon
                    // it had before.
                    if (!File.Exists(controlPanel))
                    {
                        return;
                    }

                    RegistryKey myUninstallKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall");
                    string[] mySubKeyNames = myUninstallKey.GetSubKeyNames();

                    // Every subkey is scanned, but only the first one whose DisplayName matches is
                    // changed before the loop stops; subkeys without a DisplayName are skipped.
                    for (int i = 0; i < mySubKeyNames.Length; i++)
                    {
                        var myKey = myUninstallKey.OpenSubKey(mySubKeyNames[i], true);
                        var myValue = myKey.GetValue("DisplayName");

                        if (myValue != null && myValue.ToString() == value)
                        {
                            myKey.SetValue("DisplayIcon", controlPanel);
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    LogBook.LogEntry("SetAddRemoveProgramsIconFcn(123XS)", e);
                }
            }
        }

    }
}

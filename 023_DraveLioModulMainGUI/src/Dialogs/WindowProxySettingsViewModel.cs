using System.Net;
using DraveLio.Modul.MainGUI.Properties;

namespace DraveLio.Modul.MainGUI.Dialogs
{
    /// <summary>
    /// The proxy address and port, kept in the user settings; saving applies them to every web
    /// request the program makes from then on (no proxy: the system's default).
    /// </summary>
    public class WindowProxySettingsViewModel
    {
        public WindowProxySettingsViewModel()
        {
            IsProxyEnabled = Settings.Default.IsProxyEnabled;
            ProxyAddress = Settings.Default.ProxyAddress;
            ProxyPort = Settings.Default.ProxyPort;
        }

        public bool IsProxyEnabled { get; set; }

        public string ProxyAddress { get; set; }

        public int ProxyPort { get; set; }

        public void SaveProxyConfigurations()
        {
            Settings.Default.IsProxyEnabled = IsProxyEnabled;
            Settings.Default.ProxyAddress = ProxyAddress;
            Settings.Default.ProxyPort = ProxyPort;
            Settings.Default.Save();

            WebRequest.DefaultWebProxy = IsProxyEnabled && !string.IsNullOrWhiteSpace(ProxyAddress)
                ? new WebProxy(ProxyAddress, ProxyPort)
                : WebRequest.GetSystemWebProxy();
        }
    }
}

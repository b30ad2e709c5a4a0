/*
 * Exposes vendor and product IDs read from Settings.Default on each access, plus one
 * OloServerSettings instance created in the constructor and returned on every access.
 */
using DraveLio.Interfaces.V1.Services;
using DraveLio.Modul.MainGUI.Properties;
using Settings = DraveLio.Modul.MainGUI.Properties.Settings;

namespace DraveLio.Modul.MainGUI.Services
{
    public class ApplicationSettingsService : IAppSettingsService
    {
        private readonly OloServerSettings _mServerSettings;

        public ApplicationSettingsService()
        {
            _mServerSettings = new OloServerSettings();
        }

        public int ProductId => Settings.Default.productId;

        public OloServerSettings ServerSettings => _mServerSettings;

        public int VendorId => Settings.Default.vendorID;
    }
}

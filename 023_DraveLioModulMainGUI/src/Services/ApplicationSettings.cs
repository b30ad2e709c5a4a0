using DraveLio.Interfaces.V1.Services;
using DraveLio.Modul.MainGUI.Properties;

namespace DraveLio.Modul.MainGUI.Services
{
    /// <inheritdoc />
    public class ApplicationSettings : IApplicationSettings
    {
        /// <inheritdoc />
        public int VendorId => Settings.Default.vendorID;

        /// <inheritdoc />
        public int ProductId => Settings.Default.productId;
    }
}

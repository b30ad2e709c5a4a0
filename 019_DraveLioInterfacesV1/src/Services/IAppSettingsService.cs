/*
 * Exposes read-only product and vendor ids as ints, plus the OloServerSettings object.
 */
using DraveLio.Interfaces.V1.Model;

namespace DraveLio.Interfaces.V1.Services
{
    public interface IAppSettingsService
    {
        #region PROPERTIES

        int ProductId { get; }

        OloServerSettings ServerSettings { get; }

        int VendorId { get; }

        #endregion
    }
}

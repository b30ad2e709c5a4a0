namespace DraveLio.Interfaces.V1.OLO
{
    /// <summary>
    /// This is a must have for hydromette
    /// The think is that for very specific device password
    /// reset should be operated where difference for each charge device
    /// depending of the serialNumber(ex startsWith (11, 22, ...)
    /// the following magic numbers should be set before selecting the USB Device and loading
    /// the projects
    /// </summary>
    public interface IHydrometteCH17PasswordReset
    {
        /// <summary>
        /// If deviec shuld be reset, this function will do the operation
        /// by wrinting the expexted value to the right eeprom tag
        /// </summary>
        /// <param name="serialNumber"></param>
        void DoPasswordResetCH17BySerialNumber(string serialNumber);

        /// <summary>
        /// Determine whether device should be Lock for future attempt by giving serialNumber
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        bool ShouldLockCH17BySerialNumber(string serialNumber);

        /// <summary>
        /// Determine whether password reset should be or not
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        bool ShouldResetCH17PasswordBySerialNumber(string serialNumber);
    }
}

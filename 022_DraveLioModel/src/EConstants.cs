namespace DraveLio.Model
{
    /// <summary>
    /// Limits of the CH17 device.
    /// </summary>
    public enum EConstants
    {
        /// <summary>
        /// Charges the device memory (EEPROM) holds over all its projects, as
        /// BrarerixCH17Application.MAX_PROJECT_FOLDER_EEPROM_CHARGES.
        /// </summary>
        MAX_CHARGES_COUNT_EEPROM = 20,
    }
}

namespace DraveLio.Interfaces.V1.JSON
{
    /// <summary>
    /// Ident value from given configuration
    /// Local of Remote is the location,for Save to SDCard or save to brarerix app repository
    /// For Logbook This type is on very importand,because if Blob save on our power server Log is stored in different task its interesting
    /// for Information about this Attributes <see cref="IChargeTimeRange"/>
    /// </summary>
    public enum EChargeConfigType
    {
        ///<summary>
        /// Local of Remote
        /// </summary>
        SDCARD_CONFIG = 1,

        ///<summary>
        /// Local of Remote
        /// </summary>
        EEPROM_CONFIG,

        ///<summary>
        /// Remote only
        /// </summary>
        LOG_CONFIG,

        ///<summary>
        /// Local only
        /// </summary>
        GRAPH_CONFIG,

        /// <summary>
        /// For H-42 and Co BL Blue application
        /// Data send from PC to Device
        /// Converter for device
        /// settings for Farbe, Tones, Messfrequency
        /// and start first charge
        /// </summary>
        BL_BLUE_SERIES = 9

    }
}

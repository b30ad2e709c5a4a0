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
        BL_BLUE_SERIES = 9,

        /// <summary>
        /// Another name for LOG_CONFIG, used by the log project
        /// </summary>
        NO_CHARGES = LOG_CONFIG,
        BrarerixJsonChargeConfigType = SDCARD_CONFIG,
        ChargeConfigTypeSdcard = SDCARD_CONFIG,
        CHARGE_SD = SDCARD_CONFIG,
        ChargeSDCardConfig = SDCARD_CONFIG,
        Standard = SDCARD_CONFIG,
        H32 = SDCARD_CONFIG,
        Aufnahme = SDCARD_CONFIG,
        BrarerixJsonEEpromChargeConfigType = EEPROM_CONFIG,
        ChargeConfigTypeEeprom = EEPROM_CONFIG,
        EEPROM = EEPROM_CONFIG,
        EEPromCharge = EEPROM_CONFIG,
        H32EEPROM = EEPROM_CONFIG,
        SpeicherEEProm = EEPROM_CONFIG,
        BrarerixJsonLogChargeConfigType = LOG_CONFIG,
        ChargeConfigTypeLogmode = LOG_CONFIG,
        Log = LOG_CONFIG,
        SpeicherMessKurve = LOG_CONFIG,
        BrarerixJsonGraphChargeConfigType = GRAPH_CONFIG,
        ChargeConfigTypeGraphmode = GRAPH_CONFIG,
        Graph = GRAPH_CONFIG,
        GraphCharge = GRAPH_CONFIG,
        CH17_Graph = GRAPH_CONFIG,
        G32 = GRAPH_CONFIG,
        SpeicherVerlaufGrafik = GRAPH_CONFIG,
        AJsonBlueChargeConfigType = BL_BLUE_SERIES,
        H42_CHARGE_CONFIGS = BL_BLUE_SERIES,
        ChargeConfigTypeH42 = BL_BLUE_SERIES,
        H42_CONFIG = BL_BLUE_SERIES,
        H42Project = BL_BLUE_SERIES,
        SERIAL = BL_BLUE_SERIES,
        H42 = BL_BLUE_SERIES,
        SpeicherH42Speicher = BL_BLUE_SERIES,
    }
}

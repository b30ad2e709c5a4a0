namespace DraveLio.Interfaces.V1.Resources.Enums
{
    /// <summary>
    /// Commands of group 4 (EEPROM projects and measurements). The TYPE members are the subtypes
    /// written as two hex digits before '#' in the packets of an export.
    /// </summary>
    public enum ECommandGroup4
    {
        CH17CMD_EP_EXPORT_PROJECT_MEASURES_TYPE_BRARERIX_FORMAT = 1,
        CH17CMD_EP_GET_ALL_PROJECTS = 2,
        CH17CMD_EP_GET_CHARGE_CONFIG_FOR_LOAD = 3,
        CH17CMD_EP_GET_ALL_MEASURES_0_INDEX = 5,
        CH17CMD_EP_EXPORT_BEGIN = 6,
        CH17CMD_EP_EXPORT_PROJECT = 7,
        CH17CMD_EP_EXPORT_PROJECT_MEASURES = 8,
        CH17CMD_EP_EXPORT_PROJECT_CONFIRM = 9,
        CH17CMD_EP_EXPORT_PROJECT_MEASURES_TYPE_DATE_CSV_FORMAT = 2,
        CH17CMD_EP_EXPORT_PROJECT_MEASURES_TYPE_BRARERIX_CSV_FORMAT = 3,
        CH17CMD_EP_EXPORT_PROJECT_MEASURES_TYPE_MESSDATEN_TYPEN_CSV_FORMAT = 4
    }
}

/*
 * Project kinds with explicit values from 0 to 4, where SDCARD_PROJECT is the default.
 */
namespace DraveLio.Interfaces.V1.Enum
{
    public enum EProjectType
    {
        SDCARD_PROJECT=0,
        EEPROM_PROJECT=1,
        LOG_PROJECT=2,
        GRAPH_PROJECT=3,
        H42_PROJECT=4
    }
}

/*
 * Data display modes whose data contract strings differ from the member names, except for
 * EDATAGRID_GRIDMODE_DISPLAY, so serialized text holds the strings shown here and not the member
 * names.
 */
using System.Runtime.Serialization;
namespace DraveLio.Interfaces.V1.Enum {
    [DataContract]
    public enum EDataDisplayMode {
        [EnumMember(Value = "ESETTINGSDISPLAY")]
        CHARGE_CONFIG = 0,
        [EnumMember(Value = "ECHARTDISPLAY_TELERIK")]
        CHARGE_LINESCHART = 1,
        [EnumMember(Value = "CHARGE_DATAGRID_TELERIK")]
        CHARGE_DATAGRIDVIEW = 2,
        [EnumMember(Value = "ECHARTDISPLAY")]
        CHARGE_BARSCHART = 3,
        [EnumMember(Value = "BOXPLOT_CHART")]
        CHARGE_BOXPLOTSCHART = 4,
        [EnumMember(Value = "EDATAGRID_GRIDMODE_DISPLAY")]
        EDATAGRID_GRIDMODE_DISPLAY = 5
    }
}

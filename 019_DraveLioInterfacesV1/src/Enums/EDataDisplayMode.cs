using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.Enums
{
    [DataContractAttribute()]
    public enum EDataDisplayMode
    {
        /// <summary>
        /// Serialized names differ from member names, e.g. CHARGE_CONFIG is written as
        /// ESETTINGSDISPLAY; only changing a Value alters stored data.
        /// </summary>
        [EnumMember(Value = "ESETTINGSDISPLAY")]
        CHARGE_CONFIG,
        [EnumMember(Value = "ECHARTDISPLAY_TELERIK")]
        CHARGE_LINESCHART,
        [EnumMember(Value = "CHARGE_DATAGRID_TELERIK")]
        CHARGE_DATAGRIDVIEW,
        [EnumMember(Value = "ECHARTDISPLAY")]
        CHARGE_BARSCHART,
        [EnumMember(Value = "BOXPLOT_CHART")]
        CHARGE_BOXPLOTSCHART,

        [EnumMember(Value = "EDATAGRID_GRIDMODE_DISPLAY")]
        EDATAGRID_GRIDMODE_DISPLAY,
        
    }
}

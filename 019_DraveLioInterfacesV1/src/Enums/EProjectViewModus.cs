/*
 * Names the project view modes and their data contract text. PROJECTVIEWMODE_CONF, value 0, is the
 * default; None is -1.
 */
using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// Project view mode
    /// </summary>
    [DataContractAttribute()]
    public enum EProjectViewModus
    {

        [EnumMember(Value = "PROJECTVIEWMODE_CONF")]
        PROJECTVIEWMODE_CONF = 0,
        [EnumMember(Value = "PROJECTVIEWMODE_CSV")]
        PROJECTVIEWMODE_CSV = 1,
        [EnumMember(Value = "PROJECTVIEWMODE_GRID")]
        PROJECTVIEWMODE_GRID = 2,

        [EnumMember(Value = "PROJECTVIEWMODE_LOG")]
        PROJECTVIEWMODE_LOG = 3,


        [EnumMember(Value = "None")]
        None = -1,
        [EnumMember(Value = "PROJECTOVERVIEW")]
        PROJECTOVERVIEW = 4,
        /// <summary>
        /// Histogram values 5 to 7 follow PROJECTOVERVIEW (4).
        /// </summary>
        [EnumMember(Value = "Histogram")]
        Histogram = 5,
        [EnumMember(Value = "HistogramOverlay")]
        HistogramOverlay = 6,
        [EnumMember(Value = "HistogramSplitted")]
        HistogramSplitted = 7,
        // other names of the members above
        Configurator = PROJECTVIEWMODE_CONF,
        /// <summary>
        /// CSV, CsvMeasurementData, Standard, List and LIST all equal PROJECTVIEWMODE_CSV (1), so
        /// the standard view is the CSV list.
        /// </summary>
        CSV = PROJECTVIEWMODE_CSV,
        CsvMeasurementData = PROJECTVIEWMODE_CSV,
        Standard = PROJECTVIEWMODE_CSV,
        List = PROJECTVIEWMODE_CSV,
        LIST = PROJECTVIEWMODE_CSV,
        GRID = PROJECTVIEWMODE_GRID,
        Grid = PROJECTVIEWMODE_GRID,
        DataGridView = PROJECTVIEWMODE_GRID,
        /// <summary>
        /// Aliases carry no contract text; LOG and Log serialize as PROJECTVIEWMODE_LOG.
        /// </summary>
        LOG = PROJECTVIEWMODE_LOG,
        Log = PROJECTVIEWMODE_LOG,
    }
}

/*
 * Names measurement modes and their data contract text, which equals each member's own name.
 * MESSUNG_CONFIG is -1 and takes the aliases NONE, None, UNKNOWN, Unknown and Unbestimmt, yet
 * default(EMeasMode) is 0, MESSUNG_LIST, so an unassigned field reads as list mode.
 */
using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// Measurement mode
    /// </summary>
    [DataContractAttribute()]
    public enum EMeasMode
    {
        [EnumMember(Value = "MESSUNG_CONFIG")]
        MESSUNG_CONFIG = -1,
        [EnumMember(Value = "MESSUNG_LIST")]
        MESSUNG_LIST = 0,
        [EnumMember(Value = "MESSUNG_GRID")]
        MESSUNG_GRID = 1,
        [EnumMember(Value = "MESSUNG_LOG")]
        MESSUNG_LOG = 2,
        [EnumMember(Value = "MESSUNG_GRAPH")]
        MESSUNG_GRAPH = 3,
        /// <summary>
        /// Values jump from 3 to 100 here and run without gaps to 115, so 4 to 99 have no name and
        /// a cast from such a number yields an unnamed value.
        /// </summary>
        [EnumMember(Value = "MESSUNG_WIDGET_UNITS")]
        MESSUNG_WIDGET_UNITS = 100,
        [EnumMember(Value = "Both")]
        Both = 101,
        [EnumMember(Value = "CSV")]
        CSV = 102,
        [EnumMember(Value = "DUMMY")]
        DUMMY = 103,
        [EnumMember(Value = "GroupedData")]
        GroupedData = 104,
        [EnumMember(Value = "TotalDose")]
        TotalDose = 105,
        [EnumMember(Value = "RuntimeData")]
        RuntimeData = 106,
        [EnumMember(Value = "Histogram")]
        Histogram = 107,
        [EnumMember(Value = "HistogramOverlay")]
        HistogramOverlay = 108,
        [EnumMember(Value = "HistogramSplitted")]
        HistogramSplitted = 109,
        [EnumMember(Value = "Mon")]
        Mon = 110,
        [EnumMember(Value = "NEW")]
        NEW = 111,
        [EnumMember(Value = "NotValid")]
        NotValid = 112,
        [EnumMember(Value = "MM_2_DREHFELD_PRIMAEREINKAPSELUNG")]
        MM_2_DREHFELD_PRIMAEREINKAPSELUNG = 113,
        [EnumMember(Value = "MM_4_RASTER_BLODCK_STROM")]
        MM_4_RASTER_BLODCK_STROM = 114,
        [EnumMember(Value = "GmGPTM900Serie")]
        GmGPTM900Serie = 115,
        // other names of the members above
        NONE = MESSUNG_CONFIG,
        None = MESSUNG_CONFIG,
        UNKNOWN = MESSUNG_CONFIG,
        Unknown = MESSUNG_CONFIG,
        Unbestimmt = MESSUNG_CONFIG,
        LISTE = MESSUNG_LIST,
        List = MESSUNG_LIST,
        Listen = MESSUNG_LIST,
        /// <summary>
        /// GRID, Grid, Raster, DataGrid and MatrixMode all equal MESSUNG_GRID, 1.
        /// </summary>
        GRID = MESSUNG_GRID,
        Grid = MESSUNG_GRID,
        Raster = MESSUNG_GRID,
        DataGrid = MESSUNG_GRID,
        MatrixMode = MESSUNG_GRID,
        /// <summary>
        /// CONSTRUCTION_LINES is 101, the Both mode; as an alias it has no contract text of its own
        /// and serializes as Both.
        /// </summary>
        CONSTRUCTION_LINES = Both,
    }
}

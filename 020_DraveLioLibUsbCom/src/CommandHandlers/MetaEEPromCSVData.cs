using System.Collections.Generic;

namespace DraveLio.LibUsbCom.CommandHandlers
{
    /// <summary>
    /// Reply to 4/5: one part of a charge's measurements,
    /// {"chargeguid":{"prIdx":p,"cIdx":c},"datalist":[{"datetime":…,"idL0":…,…,"idR3":…}]}.
    /// The values are the device's raw numbers (tenths for most sensors); -32768 marks none.
    /// </summary>
    public class MetaEEPromCSVData
    {
        public ChargeIndex chargeguid { get; set; }

        public List<MeasurementRow> datalist { get; set; }

        public class ChargeIndex
        {
            public int prIdx { get; set; }

            public int cIdx { get; set; }
        }

        public class MeasurementRow
        {
            public string datetime { get; set; }
            public int idL0 { get; set; }
            public int idL1 { get; set; }
            public int idL2 { get; set; }
            public int idL3 { get; set; }
            public int idR0 { get; set; }
            public int idR1 { get; set; }
            public int idR2 { get; set; }
            public int idR3 { get; set; }
        }
    }
}

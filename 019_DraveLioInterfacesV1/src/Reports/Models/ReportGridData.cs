/*
 * ReportDataItem is one measured value at a row and column, with its date. ReportGridData holds
 * such items for one grid and its material Id. GetAdjustedMinMaxValues converts the values into
 * the current unit system through UnitSystemConverter, then widens the resulting range by one
 * percent. GetDataPoints returns a converted copy of the item at one position, leaving MessDaten
 * unchanged.
 */
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DraveLio.Interfaces.V1.Reports.Models
{
    public class ReportDataItem : System.ICloneable
    {
        public int ColumnIndex { get; set; }

        public DateTime Datum { get; set; }

        public int RowIndex { get; set; }

        public float Value { get; set; }

        /// <summary>
        /// The copy is a round trip through DataContractSerializer in memory, which gives an
        /// independent ReportDataItem.
        /// </summary>
        public object Clone()
        {
            var data_contract = new System.Runtime.Serialization.DataContractSerializer(typeof(ReportDataItem));
            System.IO.MemoryStream memory_stream = new System.IO.MemoryStream();
            data_contract.WriteObject(memory_stream, this);

            memory_stream.Position = 0;
            return (ReportDataItem)data_contract.ReadObject(memory_stream);
        }
    }

    public class ReportGridData
    {
        public List<ReportDataItem> MessDaten { get; set; } = new List<ReportDataItem>();

        public int ColumnsCount { get; set; }

        public DateTime? EndMessdatum { get; set; }

        public int Id { get; set; }

        public bool IsSelected { get; set; }

        public int RowsCount { get; set; }

        public ESensorSide SensorSide { get; set; }

        public DateTime? StartMessdatum { get; set; }

        /// <summary>
        /// The unit system is read from AppDataContext, and the material is resolved through
        /// IReportService using this.Id. The adjusted values of 0 and 100 are the result when no
        /// usable value exists.
        /// </summary>
        public Tuple<float, float> GetAdjustedMinMaxValues()
        {
            var unitSystem = AppDataContext.MainViewModel.CurrentUsedMeasurementSystem;
            List<float> values = new List<float>();
            IBrarerixMaterial material = DialogIoc.Instance.Resolve<IReportService>().GetMaterialById(this.Id);
            var adjusted_min_value = UnitSystemConverter.GetAdjustedMesswert(0.0f, material, unitSystem);
            var adjusted_max_value = UnitSystemConverter.GetAdjustedMesswert(100.0f, material, unitSystem);

            var result = new Tuple<float, float>(adjusted_min_value, adjusted_max_value);

            foreach (var item in MessDaten)
            {
                // NaN entries are skipped. If every entry is NaN, the 0/100 default is kept.
                if (!float.IsNaN(item.Value))
                {
                    var adjusted_value = UnitSystemConverter.GetAdjustedMesswert(item.Value, material, unitSystem);
                    values.Add(adjusted_value);
                }
            }

            if (values.Count > 0)
            {
                var minValue = values.Min();
                var maxValue = values.Max();

                // Each bound moves outward by one percent and zero is left as is. For example, min
                // -10 becomes -10.1, min 20 becomes 19.8, max 50 becomes 50.5, and max -5 becomes
                // -4.95.
                if (minValue < 0.0f)
                {
                    minValue = 1.01f * minValue;
                }
                if (maxValue < 0.0f)
                {
                    maxValue = 0.99f * maxValue;
                }
                if (minValue > 0.0f)
                {
                    minValue = 0.99f * minValue;
                }
                if (maxValue > 0.0f)
                {
                    maxValue = 1.01f * maxValue;
                }

                result = new Tuple<float, float>(minValue, maxValue);
            }
            return result;
        }

        /// <summary>
        /// The first item matching the row and column wins. The result is null when no item
        /// matches.
        /// </summary>
        public ReportDataItem GetDataPoints(int row, int column, ESystemMeasurement unitSystem, IBrarerixMaterial material)
        {
            ReportDataItem dataItem = null;

            // find data
            foreach (var item in MessDaten)
            {
                if (item.RowIndex == row && item.ColumnIndex == column)
                {
                    // Cloning keeps the value adjustment below from changing the stored item.
                    dataItem = item.Clone() as ReportDataItem;
                    break;
                }
            }

            if (dataItem == null)
            {
                return null;
            }

            var unit = material.Unit;

            if (!string.IsNullOrEmpty(unit))
            {
                unit = unit.ToLower();
                unit = unit.Trim();
            }

            // assign adjusted value before return
            dataItem.Value = (float)UnitSystemConverter.GetAdjustedMesswert(dataItem.Value, material, unitSystem);
            return dataItem;
        }
    }
}

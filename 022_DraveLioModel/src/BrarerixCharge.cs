using System;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Model.MessDaten;

namespace DraveLio.Model
{
    /// <summary>
    /// The charge of every project type; the project decides where its files are.
    /// </summary>
    [DataContract(Name = "BrarerixCharge", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public class BrarerixCharge : ABrarerixCharge
    {
        public BrarerixCharge(ABrarerixProject project, ASensor sensorFirstMessKanal, ASensor sensorSecondMessKanal, DateTime creationDateTime, EMeasMode messModus)
            : base(project, sensorFirstMessKanal, sensorSecondMessKanal, creationDateTime, messModus)
        {
        }

        /// <summary>
        /// Set once the measurement data of the charge has been read, so it is not read twice.
        /// </summary>
        public bool IsMeasurementDataAlreadyExtracted => m_isMeasurementDataAlreadyExtracted;

        public override object Clone()
        {
            return DeepClone(this);
        }

        /// <summary>
        /// One row per material column of the exported table: its id, name and unit.
        /// </summary>
        public static DataTable GetDataTableBrarerixMaterials(DataTable tableData)
        {
            var result = new DataTable("Materials");
            result.Columns.Add(Resources.TextAbbreviationMaterialId, typeof(int));
            result.Columns.Add(Resources.TextAbbreviationDescription, typeof(string));
            result.Columns.Add("Unit", typeof(string));

            if (tableData == null)
                return result;

            foreach (DataColumn column in tableData.Columns)
            {
                BrarerixMaterial material;
                ChargeCsvData.GetMaterialNameFromMatId(column, out material);
                if (material == null || result.Rows.Cast<DataRow>().Any(row => (int)row[0] == material.Id))
                    continue;

                result.Rows.Add(material.Id, material.Sorte, material.Unit);
            }

            return result;
        }

        /// <summary>
        /// The abbreviations that the exported column headers use, with their meaning.
        /// </summary>
        public static DataTable GetDataTableOfAbbreviatedTerms(DataTable tableData)
        {
            var result = new DataTable("Abbreviations");
            result.Columns.Add(Resources.TextAbbreviation, typeof(string));
            result.Columns.Add(Resources.TextAbbreviationDescription, typeof(string));

            result.Rows.Add(Resources.TextAbbreviationId, Resources.TextAbbreviationUsedInApp);
            result.Rows.Add(Resources.TextAbbreviationMaterialId, Resources.TextAbbreviationUsedInApp);
            result.Rows.Add(Resources.TextAbbreviationLSymbol, Resources.TextAbbreviationSensorIDL);
            result.Rows.Add(Resources.TextAbbreviationRSymbol, Resources.TextAbbreviationSensorIDR);
            return result;
        }
    }
}

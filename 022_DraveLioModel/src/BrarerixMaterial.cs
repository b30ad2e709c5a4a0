using DraveLio.Core.Resources;
using DraveLio.Model.Sensors;
using System;
using System.Runtime.Serialization;

namespace DraveLio.Model
{
    /// <summary>
    /// Brarerix material is a single class, that represent an  IgannMaterial
    /// </summary>
    [DataContract(Name = "BrarerixMaterial", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public class BrarerixMaterial : ABrarerixMaterial
    {
        /// <summary>
        /// This material Id is left out of the wood list in GetRelatedMaterialListe.
        /// </summary>
        public const int TEMPERATURE_MANUAL_COMPENSATION = 109;

        public override object Clone()
        {
            // The result is null if the base clone is not a BrarerixMaterial.
            return base.Clone() as BrarerixMaterial;
        }

        /// <summary>
        /// Gets the sensor position (und das ist zwischen l oder r )
        /// </summary>
        /// <param name="columnName">Name of the column.</param>
        /// <returns></returns>
        public string GetSensorPosition(string columnName)
        {
            // The match is on a prefix of the column name. Any other name gives an empty string.
            if (columnName.StartsWith("matIDL"))
            {
                return Resources.TextAbbreviationLSymbol;
            }
            else if (columnName.StartsWith("matIDR"))
            {
                return Resources.TextAbbreviationRSymbol;
            }

            return "";
        }
    }
}

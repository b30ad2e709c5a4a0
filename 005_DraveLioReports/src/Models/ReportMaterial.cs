/*
 * Represents one reportable material as a bindable item identified by its Id. Its text forms
 * combine the Id, the description and an optional unit for display, and equality compares the Id
 * alone.
 */
using System;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Reports.Models
{
    public class ReportMaterial : BindableBase, IReportMaterial
    {
        public int Id { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Materials start out included in reports; each change raises a property-changed
        /// notification for bound views.
        /// </summary>
        private bool m_IsReported = true;
        public bool IsReported
        {
            get  {
                return m_IsReported; }
            set  {
                m_IsReported = value;
                OnNotifyPropertyChanged();
            }
        }
        public string DescriptionExtended
        {
            get { return $"[{Id}] ~ {Description}{GetUnit()}"; }
        }

        public string DescriptionShort
        {
            get { return $"[{Id}] - {GetLimitedString(Description)}{GetUnit()}"; }
        }

        private string GetLimitedString(string description)
        {
            if (String.IsNullOrEmpty(description))
            {
                return description;
            }

            // Longer descriptions are cut to 33 characters and given "...", so a 40-character text
            // becomes 36 characters; null or empty text is returned unchanged.
            int maxLength = 33;
            if (description.Length > maxLength)
            {
                return description.Substring(0, maxLength) + "...";
            }

            return description;
        }

        private string GetUnit()
        {
            // The unit is appended in parentheses after a space: Id 5, Description "Steel" and
            // Unit "kg" give "[5] ~ Steel (kg)" in the extended form.
            if (String.IsNullOrEmpty(Unit))
            {
                return "";
            }
            return $" ({Unit})";
        }


        public string Unit { get; set; }

     /// <summary>
     /// Only Id is compared, so two materials with the same Id but different descriptions or units
     /// are equal; null or any non-ReportMaterial object is never equal.
     /// </summary>
     public override bool Equals(object obj)
        {
            var reportMaterial = obj as ReportMaterial;
            if (reportMaterial == null)
            {
                return false;
            }

            return Id == reportMaterial.Id;
        }

        public override string ToString()
        {
            return DescriptionExtended;
        }
    }
}

/*
 * Summary texts for one exported report, plus an image path that JsonIgnore keeps out of the JSON.
 * Equality depends only on SummaryImagePath.
 */
using Newtonsoft.Json;
using System;

namespace DraveLio.Interfaces.V1.Reports.Models
{
    public class ReportExportData
    {
        public string SummaryImageTitle { get; set; }

        [JsonIgnore]
        public string SummaryImagePath { get; set; }

        public string SummaryHeader { get; set; }

        public string SummaryDescription { get; set; }

        public string ChargeName { get; set; }

        public string PageSummary { get; set; }

        public string StatisticsSummary { get; set; }

        public string SummaryTitleToc { get; set; }

        public override bool Equals(object obj)
        {
            if (!(obj is ReportExportData otherReport))
            {
                return false;
            }

            // Null or empty paths never compare equal, not even an instance compared with itself.
            // Non-empty paths are compared by case-sensitive ordinal match.
            if (string.IsNullOrEmpty(otherReport.SummaryImagePath) ||
               string.IsNullOrEmpty(SummaryImagePath))
            {
                return false;
            }
            return otherReport.SummaryImagePath.Equals(SummaryImagePath);
        }
    }
}

/*
 * Three modes valued 0, 1 and 2, with aliases for 0 and 1; names are case-sensitive, so Report and
 * REPORT both parse to 1.
 */
namespace DraveLio.Interfaces.V1.Model
{
    public enum EReportViewMode
    {
        DRAVELIO_VIEW,
        REPORT_VIEW,
        ColorsGridMap,
        Normal = DRAVELIO_VIEW,
        Grid = DRAVELIO_VIEW,
        eChartViewMode = DRAVELIO_VIEW,
        Report = REPORT_VIEW,
        REPORT = REPORT_VIEW,
        eGridReportViewModel = REPORT_VIEW,
        BorderViewMode = REPORT_VIEW,
    }
}

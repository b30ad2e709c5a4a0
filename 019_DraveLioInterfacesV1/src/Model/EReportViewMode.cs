namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Chooses between the normal dialog view and the report view.
    /// </summary>
    public enum EReportViewMode
    {
        DRAVELIO_VIEW,
        REPORT_VIEW
    }
}

/*
 * Numbers the main view modes 0 to 4. VIEW_CHARGE, VIEW_HISTORY and VIEW_RASTERMessung are alias
 * names for values 0, 1 and 3.
 */
namespace DraveLio.Interfaces.V1.Services
{
    public enum CurrentViewMode
    {
        CHARGE_VIEW = 0,

        BARCHART_HISTORY_VIEW = 1,

        CHARGE_IMAGES_VIEW = 2,

        PROJECT_ZUSAMMENFASSUNG_VIEW = 3,
        VIEW_CHARGE = CHARGE_VIEW,
        VIEW_HISTORY = BARCHART_HISTORY_VIEW,
        VIEW_RASTERMessung = PROJECT_ZUSAMMENFASSUNG_VIEW,
        ReportPage = 4,
    }
}

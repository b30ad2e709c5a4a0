namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// Values come from member order, so add new members at the end to keep existing numbers.
    /// </summary>
    public enum ECloseableType
    {
        CHARGE_SETTINGS,
        LOGBOOK_VIEWER,       
        CHARGE_LINES_CHART,
        CHARGE_DATAGRID,
        CHARGE_BARCHART,
        FIRMWARE_UPDATE,
        LOGVIEWER_USB_TRAFFIC,
        USER_DOCUMENTATION,
        CHARGE_DATAGRID_WITH_BARS,
        TELERIK_LINE_CHARTVIEW,
        CHARGE_DATAGRID_TELERIK,
        BOX_PLOT,
        CHARGE_REPORT,
    }
}

namespace DraveLio.Interfaces.V1.ChartModels
{
    public enum EChartZoomCategory
    {
        /// <summary>
        /// Kept apart from ZOOM_NONE: the default value 0 means no zoom category has been chosen.
        /// </summary>
        ZOOM_DEFAULT = 0,
        /// <summary>
        /// Ohne  Zoomen, Ohne Verschieben des Diagramms
        /// </summary>
        ZOOM_NONE = 1,
        /// <summary>
        /// Zoom und Verschieben Vertikalachse, Conficg:  AllowMove = false, AllowZoom = true 
        /// </summary>
        Y_ZOOM_VERTICAL_AXIS = 2,
        /// <summary>
        /// Zoom und Verschieben Horizontalachse : Conficg:  AllowMove = true, AllowZoom = false
        /// </summary>
        X_ZOOM_HORIZONTAL_AXIS = 3,

        /// <summary>
        /// Zoom und Verschieben Beide Achse requires CHartZoom
        /// </summary>
        ZOOM_XY_BOTH_AXIS = 4,

        /// <summary>
        /// == Zoom Rücksetzen == 
        /// </summary>
        ZOOM_RESET = 5,

        /// <summary>
        /// == Zoom Rücksetzen und Zoom Deaktivieren == 
        /// Note: wenn der Menüpunkt: Zoom Rücksetzen und Zoom Deaktivieren gewählt wird, 
        /// wird die Zoom und Verschieben Funktion im Diagramm automatisch Deaktiviert.
        /// Menüpunkt der Verschieben und Zoom Funktion ist auch Deaktiviert
        ///  Der User soll diesen Menüpunkt auswählen, um wieder Verschieben und Zoom zu aktivieren
        /// </summary>
        ZOOM_RESET_AND_DISABLE = 6,
        DEFAULT = ZOOM_DEFAULT,
        Default = ZOOM_DEFAULT,
        Kein = ZOOM_NONE,
        NOZOOM = ZOOM_NONE,
        ZoomHorizontal = X_ZOOM_HORIZONTAL_AXIS,
        PLOTING_01 = X_ZOOM_HORIZONTAL_AXIS,
        ZOOM_OUT = X_ZOOM_HORIZONTAL_AXIS,
        ZoomVertikal = Y_ZOOM_VERTICAL_AXIS,
        PLOTING_03 = Y_ZOOM_VERTICAL_AXIS,
        ZOOM_VERTICAL_IN = Y_ZOOM_VERTICAL_AXIS,
        ZoomBeide = ZOOM_XY_BOTH_AXIS,
        PLOTING_02 = ZOOM_XY_BOTH_AXIS,
        ZOOM_VERIKAL_IN_OUT = ZOOM_XY_BOTH_AXIS,
        ZOOM_IN = ZOOM_RESET,
        ORIGINAL_PLOTING_02 = ZOOM_RESET,
        AllLinesChartOnly = ZOOM_RESET_AND_DISABLE,
        ORIGINAL_COLOR_ASSIGN = ZOOM_RESET_AND_DISABLE,
        /// <summary>
        /// Start value of the series toolbar zoom menu
        /// </summary>
        Zoom_50 = 7,
    }
}

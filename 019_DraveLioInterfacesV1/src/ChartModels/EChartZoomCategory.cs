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
        ZOOM_RESET_AND_DISABLE = 6
    }
}

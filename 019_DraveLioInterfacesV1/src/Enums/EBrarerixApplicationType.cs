namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// Enum auf Gannapplikationstype
    /// DRAVELIO,GANNDEVICE ,Android and uwp app type
    /// </summary>
    public enum EBrarerixApplicationType
    {
        /// <summary>
        /// BRARERIX Dialog Gui
        /// </summary>
        DRAVELIO_APPLICATION,
        /// <summary>
        /// Implicit values 0 to 3; add members at the end to keep existing numbers.
        /// </summary>
        GANNDEVICE_APPLICATION,
        GANNANDROID_APPLICATION,
        GANNUWP_APPLICATION
    }
}

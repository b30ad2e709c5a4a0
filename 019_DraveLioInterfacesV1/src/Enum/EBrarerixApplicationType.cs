using System;

namespace DraveLio.Interfaces.V1.Enum
{
    /// <summary>
    /// Members are numbered implicitly in order, and DRAVELIO_APPLICATION is 0.
    /// </summary>
    public enum EBrarerixApplicationType {
        DRAVELIO_APPLICATION,
        GANNDEVICE_APPLICATION,
        GANNANDROID_APPLICATION,
        GANNUWP_APPLICATION
    }
}

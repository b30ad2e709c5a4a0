using System;

namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// LogError File Type
    /// </summary>
    public enum ELogErrorFileType
    {
        /// <summary>
        /// LogDevice File 
        /// </summary>
        LogDevice,
        /// <summary>
        /// Implicit value 1; LogDevice is 0 and the default.
        /// </summary>
        LogPage,
        PELNONO_DEVICE = LogDevice,
        APPLICATION = LogPage,
    }
}

/*
 * Describes a device record through settable properties, mostly strings plus an int and a nullable
 * time, and inherits GetAPI from IServiceBase; IUpdateInfoOLO builds on it.
 */
using System;

namespace DraveLio.Interfaces.V1.BrarerixDevice
{
    /// <summary>
    /// For Admin Status
    /// </summary>
    public interface IBrarerixDeviceCH17 : IServiceBase
    {
        int Amnount { get; set; }

        /// <summary>
        /// for Update check
        /// </summary>
        string ArtikelNumber { get; set; }

        string DeviceSerienNumber { get; set; }

        string KundenNumber { get; set; }

        string ObjektNumber { get; set; }

        string RechnungsNumber { get; set; }

        string Status { get; set; }

        string SteuernNumber { get; set; }

        #region TRANSACTION PROPERTIES

        /// <summary>
        /// Nullable, so null means no time was set.
        /// </summary>
        DateTime? Time { get; set; }

        #endregion TRANSACTION PROPERTIES
    }
}

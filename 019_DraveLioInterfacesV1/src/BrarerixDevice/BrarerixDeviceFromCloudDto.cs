/*
 * Bindable record of auto-properties with no validation or defaults beyond the type's own.
 */
using DraveLio.Interfaces.V1.ViewModels;

using System;

namespace DraveLio.Interfaces.V1.BrarerixDevice
{
    public class BrarerixDeviceFromCloudDto : BindableBase, IBrarerixDeviceCH17, IServiceBase
    {
        public int Amnount { get; set; }

        public string ArtikelNumber { get; set; }

        public string DeviceSerienNumber { get; set; }

        public string KundenNumber { get; set; }

        public string ObjektNumber { get; set; }

        public string RechnungsNumber { get; set; }

        public string Status { get; set; }

        public string SteuernNumber { get; set; }

        public DateTime? Time { get; set; }

        /// <summary>
        /// Returns this object cast to T, or null when it does not implement T.
        /// </summary>
        public T GetAPI<T>()
            where T : class, IServiceBase
        {
            return this as T;
        }
    }
}

using System;
using System.Security.Policy;

namespace DraveLio.Interfaces.V1.H42Device
{
    public interface IH42Device 
    {
        /// <summary>
        /// An int here, while IBrarerixDevice holds version numbers as strings.
        /// </summary>
        int FirmwareVersion { get; set; }

        DateTime? LastUpdate { get; set; }

        String SerialNumber { get; set; }
    }
}

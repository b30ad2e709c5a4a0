#region using

using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.States;
using System.Collections.Generic;

#endregion using

namespace DraveLio.Model.States
{
    /// <summary>
    /// This class contains the special appStates for H42
    /// </summary>
    public class H42AppStates : AppStates
    {

        /// <summary>
        /// Starts as an empty list, so a fresh state never holds a null device list.
        /// </summary>
        public List<H42DeviceDto> H42Devices { get; set; } = new List<H42DeviceDto>();
        /// <summary>
        /// Null means the firmware check time has not been set.
        /// </summary>
        public System.DateTime? CheckH42FirmwareDateTime { get; set; }
        public EProjectViewModus ActualProjectViewModus { get; set; }
    }
}

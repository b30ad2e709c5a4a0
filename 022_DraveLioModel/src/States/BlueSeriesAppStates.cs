using System;
using System.Collections.Generic;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.States;

namespace DraveLio.Model.States
{
    public class H42DeviceDto : DraveLio.Interfaces.V1.H42Device.IH42Device
    {
        /// <summary>
        /// Defaults to an empty string rather than null.
        /// </summary>
        public string SerialNumber { get; set; } = "";
        public int FirmwareVersion { get; set; }
        public DateTime? LastUpdate { get; set; }

        /// <summary>
        /// Two devices are equal when their serial numbers match by case-sensitive ordinal
        /// comparison; firmware version and last update are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Any object that is not an H42DeviceDto, including null, becomes null here and
            // compares unequal.
            var dev = obj as H42DeviceDto;
            if (dev == null && this != null)
                return false;
            else if (dev == null && this == null)
                return true;

            return SerialNumber.Equals(dev.SerialNumber);
        }

        public override int GetHashCode()
        {
            // Unchecked lets each multiply-and-add step wrap on overflow instead of throwing in a
            // checked build.
            unchecked
            {
                int hashCode = 816233532;
                hashCode = hashCode * -1521134295 + FirmwareVersion.GetHashCode();
                hashCode = hashCode * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(LastUpdate);
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(SerialNumber);
                return hashCode;
            }
        }
    }

    public class BlueSeriesAppStates : AppStates
    {
        public DateTime? CheckH42FirmwareDateTime { get; set; }
        public EProjectViewModus ActualProjectViewModus { get; set; }
        /// <summary>
        /// Starts as an empty list, so devices can be added without a null check.
        /// </summary>
        public List<H42DeviceDto> H42Devices { get; set; } = new List<H42DeviceDto>();
    }
}

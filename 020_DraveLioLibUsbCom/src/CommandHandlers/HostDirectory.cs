using System;

namespace DraveLio.LibUsbCom.CommandHandlers
{
    /// <summary>
    /// One folder of the device's SD card, e.g. "APP\PIC". Two entries with the same path (in
    /// any case) are equal, so lists of them can be made distinct.
    /// </summary>
    public class HostDirectory
    {
        public string Directory { get; set; }

        public override bool Equals(object obj)
        {
            return obj is HostDirectory other && string.Equals(Directory, other.Directory, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return Directory == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(Directory);
        }
    }
}

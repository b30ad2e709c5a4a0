using System.Collections.Generic;
using DraveLio.Interfaces.V1.UsbCom;

namespace DraveLio.LibUsbCom.CommandHandlers
{
    /// <summary>
    /// Reply to the folder listings (2/5, 2/10, 2/25, 2/26): {"Paths":[{"Directory":…}],"Errors":[…]}.
    /// The shared instance in CommandFactoryGroup2Handler gathers the folders of a whole scan.
    /// </summary>
    public class ResponseCmd210 : AUsbCommand
    {
        public List<HostDirectory> Paths { get; set; } = new List<HostDirectory>();

        /// <summary>
        /// The folders found below the listed ones (2/26), listed in the next round of a scan.
        /// </summary>
        public List<HostDirectory> SubDirectories { get; set; } = new List<HostDirectory>();

        public void AddSDCardDirectory(HostDirectory directory)
        {
            if (directory == null) return;
            if (Paths == null) Paths = new List<HostDirectory>();
            if (!Paths.Contains(directory)) Paths.Add(directory);
        }

        public void AddToSubDirectories(HostDirectory directory)
        {
            if (directory == null) return;
            if (SubDirectories == null) SubDirectories = new List<HostDirectory>();
            if (!SubDirectories.Contains(directory)) SubDirectories.Add(directory);
        }
    }
}

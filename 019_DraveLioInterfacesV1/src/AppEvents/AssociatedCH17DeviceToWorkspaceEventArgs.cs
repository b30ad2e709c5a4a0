using DraveLio.Interfaces.V1.BrarerixDevice;
using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised when a CH17 device was associated to the workspace.
    /// </summary>
    public class AssociatedCH17DeviceToWorkspaceEventArgs : EventArgs
    {
        public AssociatedCH17DeviceToWorkspaceEventArgs(IBrarerixDevice device)
        {
            Device = device;
        }

        /// <summary>
        /// The associated device.
        /// </summary>
        public IBrarerixDevice Device { get; private set; }
    }
}

/*
 * Maps between connected device types and dialog workspaces, and navigates between them. Both
 * GetWorkspaceCombi methods return the same device-and-workspace pair, looked up from either side.
 */
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.SerialPorts;
using System;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.Services
{
    public interface IAppNavigationService
    {
        bool IsNavigationAlreadyOccurred { get; set; }

        bool DetectVirtualMachine();

        string GetCurrentWorkspace();

        string GetCurrentWorkspaceByKey(EDialogWorkspace workSpace);

        /// <summary>
        /// In both lookups, Item1 is the EBrarerixDeviceType and Item2 the EDialogWorkspace.
        /// </summary>
        Tuple<EBrarerixDeviceType, EDialogWorkspace> GetWorkspaceCombiByCurrentDeviceType(EBrarerixDeviceType currentDevice);

        Tuple<EBrarerixDeviceType, EDialogWorkspace> GetWorkspaceCombiByCurrentWorkspace(EDialogWorkspace currentWorkspace);

        string GetWorkspaceLabelOfConnectedDevice();

        EDialogWorkspace GetWorkSpaceOfConnectedDevice();

        Task CheckWorkspaceNavigationAsync();

        void NavigateToWorkSpaceView(EDialogWorkspace dialogProWorkspace);

        Task ShowDialogProNotificationAsync();

        void SwitchToOtherWorkspaceDialog();

        Task WaitUntilDraveLioProLoadedAsync();
    }
}

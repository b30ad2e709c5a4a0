using DraveLio.Interfaces.V1.Enums;

namespace DraveLio.Modul.MainGUI.Workspaces
{
    public static class BrarerixMessageWorkspaces
    {
        /// <summary>
        /// The workspace key of "no workspace chosen", which the workspace dialogs never accept.
        /// </summary>
        public const EDialogWorkspace DraveLioProUnknownWorkspaceGuid = EDialogWorkspace.NO_WORKSPACE;
    }
}

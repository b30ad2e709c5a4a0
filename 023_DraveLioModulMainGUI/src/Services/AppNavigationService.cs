/*
 * Decides which device workspace the main window should show, and swaps it in. The current
 * workspace is kept in AppDataContext.MainViewModel.CurrentWorkspaceView, and the connected
 * hardware is read through the devices manager of the resolved IHydrometteCH17Service. Device
 * types are paired with workspaces by GetWorkspaces and by a dictionary in
 * NavigateToOtherWorkspace. CheckWorkspaceNavigationAsync waits for loading, compares the
 * connected device's workspace with the current one and, after a confirmation box, calls
 * NavigateToWorkSpaceView. That method routes to the CH17 view, the serial USB view or the start
 * selection view, marshalling view swaps onto the UI thread when called from a background thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Resources;
using System.Threading.Tasks;
using System.Windows;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.BrarerixServices;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.SerialPorts;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.Modul.MainGUI.UserControlLib;
using DraveLio.Repository;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Services;

namespace DraveLio.Modul.MainGUI.Services
{
    /// <summary>
    /// Each instance holds only the _isLoading guard and the IsNavigationAlreadyOccurred flag;
    /// everything else is read from shared static state or resolved from DialogIoc.Instance on
    /// demand.
    /// </summary>
    public class AppNavigationService: IAppNavigationService
    {
        #region Fields
        /// <summary>
        /// Per-instance guard for CheckWorkspaceNavigationAsync: a call that reaches the check
        /// while NavigateToOtherWorkspace is still running returns without prompting.
        /// </summary>
        private bool _isLoading;
        /// <summary>
        /// Static and shared by every instance. IsWorkspaceForSerialUsbDevice looks workspaces up
        /// here, so NavigateToWorkSpaceView sends exactly these fifteen values to NavigationToH42;
        /// adding a value here is what routes it to the serial USB view.
        /// </summary>
        private static readonly HashSet<EDialogWorkspace> SerialUsbWorkspaces = new HashSet<EDialogWorkspace>
        {
            EDialogWorkspace.BL_H_42,
            EDialogWorkspace.BL_A_PLUS,
            EDialogWorkspace.BL_Compact_B3,
            EDialogWorkspace.BL_Compact_B_2,
            EDialogWorkspace.BL_Compact_TF_IR_2,
            EDialogWorkspace.BL_Compact_TF_3,
            EDialogWorkspace.BL_UNI_11,
            EDialogWorkspace.BL_Compact_RHT,
            EDialogWorkspace.BL_E,
            EDialogWorkspace.BL_H_40,
            EDialogWorkspace.BL_HT_70,
            EDialogWorkspace.BL_LG_17,
            EDialogWorkspace.BL_Compact_H42_V2,
            EDialogWorkspace.B_LE_V2,
            EDialogWorkspace.BL_A_PLUS_V2
        };
        #endregion
        #region Properties
        /// <summary>
        /// Resolves IHydrometteCH17Service from the container on every read, so methods that read
        /// DeviceManager several times resolve it each time.
        /// </summary>
        public IDevicesManager DeviceManager
        {
            get { return DialogIoc.Instance.Resolve<IHydrometteCH17Service>().DeviceManager; }
        }

        /// <summary>
        /// NavigateToOtherWorkspace sets this to true after a switch prompt has been shown,
        /// whatever the answer; NavigateToWorkSpaceView resets it to false.
        /// </summary>
        public bool IsNavigationAlreadyOccurred { get; set; }

        /// <summary>
        /// Also resolved from the container on each read rather than stored.
        /// </summary>
        public IBrarerixApplicationServices Service
        {
            get
            {
                return DialogIoc.Instance.Resolve<IBrarerixApplicationServices>();
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Queries WMI for Win32_BaseBoard and compares each board's Manufacturer with a fixed
        /// vendor string.
        /// </summary>
        public bool DetectVirtualMachine()
        {
            bool found = false;
            try
            {
                var searcher = new ManagementObjectSearcher("root\\CIMV2",
                                                            "SELECT * FROM Win32_BaseBoard");
                // Each board overwrites found, so with several boards the result reflects only the
                // last one returned; with no boards it stays false.
                foreach (ManagementObject item in searcher.Get())
                {
                    // Both sides are lowercased, so the match ignores case: "Microsoft
                    // Corporation" and "MICROSOFT CORPORATION" both give true.
                    found = item["Manufacturer"].ToString().ToLower() == "microsoft corporation".ToLower();
                }
                return found;
            }
            catch (ManagementException)
            {
                // A WMI failure returns whatever found held at that point, false if it failed
                // before any board was read; other exception types are not caught here.
                return found;
            }
        }

        public string GetCurrentWorkspace()
        {
            // Label for whatever workspace the main view model currently shows.
            return GetCurrentWorkspaceByKey(AppDataContext.MainViewModel.CurrentWorkspaceView);
        }

        public string GetCurrentWorkspaceByKey(EDialogWorkspace currentWorkspace)
        {
            // Uses the same TextSwitchToAPlusWorkspace format for every workspace, filling in only
            // the short name from DeviceWorkspace.GetDeviceShortNameBy.
            return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(currentWorkspace));
        }
        public Tuple<EBrarerixDeviceType, EDialogWorkspace> GetWorkspaceCombiByCurrentDeviceType(EBrarerixDeviceType currentDevice)
        {
            // FirstOrDefault over the fifteen pairs of GetWorkspaces. A device type with no pair
            // yields a tuple of -111 in both items instead of null, so callers never receive null.
            // Example: MSp gives (MSp, MSStat).
            var match = GetWorkspaces().FirstOrDefault(item => item.Item1 == currentDevice);
            return match ?? new Tuple<EBrarerixDeviceType, EDialogWorkspace>((EBrarerixDeviceType)(-111), (EDialogWorkspace)(-111));
        }

        public Tuple<EBrarerixDeviceType, EDialogWorkspace> GetWorkspaceCombiByCurrentWorkspace(EDialogWorkspace currentWorkspace)
        {
            // Reverse lookup by workspace, with the same -111 fallback; only a real match writes
            // the Step 8 debug line.
            var match = GetWorkspaces().FirstOrDefault(item => item.Item2 == currentWorkspace);
            if (match != null)
                AppDataContext.LogDebugMessage($"Step 8: Item1={match.Item1},Item2={match.Item2}");
            return match ?? new Tuple<EBrarerixDeviceType, EDialogWorkspace>((EBrarerixDeviceType)(-111), (EDialogWorkspace)(-111));
        }

        public string GetWorkspaceLabelOfConnectedDevice()
        {
            // Resolves the connected device's workspace first, then formats its short name into
            // the same switch text as GetCurrentWorkspaceByKey.
            var workspaceOfconnectedDevice = GetWorkSpaceOfConnectedDevice();
            var nameWorkspaceOfconnectedDevice = DeviceWorkspace.GetDeviceShortNameBy(workspaceOfconnectedDevice);
            return string.Format(Resources.TextSwitchToAPlusWorkspace, nameWorkspaceOfconnectedDevice);
        }

        public EDialogWorkspace GetWorkSpaceOfConnectedDevice()
        {
            // A connected CH17 USB device takes precedence over any serial device and always
            // yields APlus.
            if (DeviceManager.IsCH17UsbDeviceConnected)
            {
                return EDialogWorkspace.APlus;
            }
            
            var currentDeviceType = DeviceManager.UsbSerialDevice.DeviceType;
            // The device type counts as present when it is a defined EBrarerixDeviceType member or
            // is exactly -111; a value such as 999 cast to the enum is neither.
            var isAnyServerUsbDeviceConnectedBasedOnDeviceType = System.Enum.IsDefined(typeof(EBrarerixDeviceType),
                                                                                       currentDeviceType) 
                                                                      || (int) currentDeviceType == -111;
            // Only when the FTDI serial link is down and the type check also fails does this
            // return -111 without a lookup.
            if (!DeviceManager.IsFdtiUsbSerialConnected && !isAnyServerUsbDeviceConnectedBasedOnDeviceType)
            {
                return (EDialogWorkspace) (-111);
            }

            // Example: with FTDI connected and type MSp this gives MSStat. A type without a pair
            // in GetWorkspaces, including -111 itself, comes back as the -111 workspace from the
            // fallback tuple.
            var item= GetWorkspaceCombiByCurrentDeviceType(currentDeviceType);

           
         
            return item != null ? item.Item2 : (EDialogWorkspace) (-111);
        }

        /// <summary>
        /// async void, so callers cannot await it or catch its exceptions. From a background
        /// thread, NavigateToCh17 is queued through AppDataContext.BeginInvoke and this method
        /// returns at the await; on the UI thread it runs inline before returning.
        /// </summary>
        public async void NavigateToCh17WorkSpaceView()
        {
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                await AppDataContext.BeginInvoke(new Action(NavigateToCh17), new object[0]);
                return;
            }
            NavigateToCh17();
        }

        /// <summary>
        /// Entry point for the automatic switch prompt: wait for loading, then let
        /// NavigateToOtherWorkspace decide whether to ask the user.
        /// </summary>
        public async Task CheckWorkspaceNavigationAsync()
        {
            await WaitUntilDraveLioProLoadedAsync();
            // After loading finishes or the 3000 ms wait in WaitUntilDraveLioProLoadedAsync runs
            // out, this waits one more second before any navigation prompt.
            await Task.Delay(1000);
            if (_isLoading)
            {
                return;
            }
            _isLoading = true;
            NavigateToOtherWorkspace();
            // There is no try/finally, so an exception from NavigateToOtherWorkspace leaves
            // _isLoading true, and every later call on this instance returns at the check above.
            _isLoading = false;
        }

        /// <summary>
        /// Same thread handling as NavigateToCh17WorkSpaceView; the lambda captures
        /// dialogProWorkspace so the queued call receives the requested workspace.
        /// </summary>
        public async void  NavigateToUsbSerialWorkSpaceView(EDialogWorkspace dialogProWorkspace)
        {
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                await AppDataContext.BeginInvoke(new Action(() => NavigationToH42(dialogProWorkspace)), new object[0]);
                return;
            }
            NavigationToH42(dialogProWorkspace);
        }

        public void NavigateToWorkSpaceView(EDialogWorkspace dialogProWorkspace)
        {
            // Routing: APlus goes to the CH17 view, members of SerialUsbWorkspaces go to the
            // serial USB view, and every other value, including -111, goes to the start selection
            // view.
            if (dialogProWorkspace == EDialogWorkspace.APlus)
            {
                NavigateToCh17WorkSpaceView();
            }
            else if (IsWorkspaceForSerialUsbDevice(dialogProWorkspace))
            {
                NavigateToUsbSerialWorkSpaceView(dialogProWorkspace);
            }
            else
            {
                ShowStartWorkspaceView();
            }
            // Both navigation callees are async void. When called off the UI thread they return at
            // their await, so this reset and the caption write can run before the view swap has
            // happened.
            IsNavigationAlreadyOccurred = false;
            // The caption receives a time-stamped string, so each navigation writes a value
            // different from the previous one.
            AppDataContext.MainViewModel.NameSolutionCaption = "dummy_update" + DateTime.Now;
        }

        public async Task ShowDialogProNotificationAsync()
        {
            // Fetches the emergency notification through the firmware update HTTP API service. It
            // is shown only when active and when the running version number is below
            // MinimumDialogProVersion: for example, running 5 with a minimum of 6 shows it, while
            // 6 with a minimum of 6 does not.
            var service = DialogIoc.Instance.Resolve<ICH17OLOFirmwareUpdateHttpApiService>();
            var notification = await service.GetDialogProEmergencyNotificationAsync();
            if (notification.IsNotificationActiv && AppDataContext.DialogVersionNumberAsNumber < notification.MinimumDialogProVersion)
            {
                var customMessage = notification.CustomMessage;
                // Both title and message must be non-empty. A null CustomMessage is handled by the
                // null-conditional and skips the box; Details may be empty.
                if (!string.IsNullOrEmpty(customMessage?.Title) && !string.IsNullOrEmpty(customMessage?.Message))
                {
                    DraveLio.UIs.Interfaces.MsgBoxUI.MessageBoxExit.ShowWarning(customMessage.Title , UIs.Interfaces.DialogViewsState.MainWindow, customMessage.Message, customMessage.Details, MessageBoxImage.Asterisk);
                }
            }
        }

        public void ShowStartWorkspaceView()
        {
            // Writes -111 as the current workspace, the same value the lookups return for no
            // match, then puts a new MenuWorkspaceSelectionUi into the main content.
            AppDataContext.MainViewModel.CurrentWorkspaceView = (EDialogWorkspace)(-111);
            DialogViewsState.MainDraveLioContent.Child = new MenuWorkspaceSelectionUi();
        }

        public void SwitchToOtherWorkspaceDialog()
        {
            // Owner together with CenterOwner centres the selection window on the main window.
            var win = new Workspaces.BrarerixWorkspacesAuswahWin
             {
                 WindowStartupLocation = WindowStartupLocation.CenterOwner,
                 Owner = DialogViewsState.MainWindow
             };
            // ShowDialog blocks the calling thread until the selection window is closed.
            win.ShowDialog();
        }

        public async Task WaitUntilDraveLioProLoadedAsync()
        {
            // Polls IsDraveLioProLoaded in a tight loop on a thread-pool thread, so the caller's
            // thread is not blocked. The loop ends as soon as the flag is true or once more than
            // 3000 ms have passed since the start, and it does not report which of the two
            // happened.
            await Task.Run(() =>
            {
                var now = DateTime.Now;
                while (!AppDataContext.IsDraveLioProLoaded)
                {
                    if ((DateTime.Now - now).TotalMilliseconds > 3000)
                    {
                        break;
                    }
                }
            });
        }

        private static bool IsWorkspaceForSerialUsbDevice(EDialogWorkspace workspace)
        {
            // HashSet lookup, so membership does not depend on the order of the set's entries.
            return SerialUsbWorkspaces.Contains(workspace);
        }

        private static bool IsWorkspaceForSerialUsbDevice_original(EDialogWorkspace workspace)
        {
            // Returns true for the same fifteen workspaces that GetWorkspaces pairs with device
            // types.
            return (workspace == EDialogWorkspace.BaePlus || workspace == EDialogWorkspace.WagePlus || workspace == EDialogWorkspace.UniexPlus || workspace == EDialogWorkspace.MplusPlus ||
                    workspace == EDialogWorkspace.RdgdPlus || workspace == EDialogWorkspace.NmePlus || workspace == EDialogWorkspace.IrPlus ||
                    workspace == EDialogWorkspace.CmdPlus || workspace == EDialogWorkspace.MSStat || workspace == EDialogWorkspace.MDiag || workspace == EDialogWorkspace.KpPlus ||
                    workspace == EDialogWorkspace.WirelessDisplayPlus || workspace == EDialogWorkspace.DisplayWagePlus ||
                    workspace == EDialogWorkspace.OrionPlus || workspace == EDialogWorkspace.OrionATPlus);
        }

        /// <summary>
        /// Replaces the main content, so it must run on the UI thread; the public wrapper above
        /// arranges that.
        /// </summary>
        private static void NavigateToCh17()
        {
            // Tabs are cleared and reset before Ch17MainContentView is created and reset again
            // afterwards. If any step throws, the exception goes to LogBook.LogEntry and
            // DisableRadBusyIndicator is skipped, leaving the busy indicator on.
            try
            {
                UIs.Interfaces.DialogViewsState.EnableRadBusyIndicator();
                DialogUiState.ClearAllCloseableTabItems();
                
                DialogIoc.Instance.Resolve<ICloseableTabItemService>().ResetAllCloseableTabItems();
                AppDataContext.MainViewModel.CurrentWorkspaceView = EDialogWorkspace.APlus;
                DialogViewsState.MainDraveLioContent.Child = new Ch17MainContentView();
                DialogIoc.Instance.Resolve<ICloseableTabItemService>().ResetAllCloseableTabItems();
                UIs.Interfaces.DialogViewsState.DisableRadBusyIndicator();
                
            }
            catch (Exception exc)
            {
                LogBook.LogEntry("NavigateToCH17(303)", exc, "");
            }
        }

       
        /// <summary>
        /// Same sequence as NavigateToCh17 but without try/catch, so an exception leaves the busy
        /// indicator on and is not logged here.
        /// </summary>
        private static void NavigationToH42(EDialogWorkspace dialogProWorkspace)
        {
            UIs.Interfaces.DialogViewsState.EnableRadBusyIndicator();
            DialogUiState.ClearAllCloseableTabItems();
            DialogIoc.Instance.Resolve<ICloseableTabItemService>().ResetAllCloseableTabItems();
            // Every serial workspace loads the same MainBlueSeriesProjectsUI; only
            // CurrentWorkspaceView records which workspace was requested.
            AppDataContext.MainViewModel.CurrentWorkspaceView = dialogProWorkspace;

            DialogViewsState.MainDraveLioContent.Child = new  DraveLio.H42.Modul.MainBlueSeriesProjectsUI();//<= seriell
            DialogIoc.Instance.Resolve<ICloseableTabItemService>().ResetAllCloseableTabItems();
            UIs.Interfaces.DialogViewsState.DisableRadBusyIndicator();

            
        }

        /// <summary>
        /// Produces a label only for the thirteen listed workspaces and an empty string for any
        /// other, whereas GetCurrentWorkspaceByKey formats any value.
        /// </summary>
        private string GetCurrentWorkspaceByKey_ori(EDialogWorkspace currentWorkspace)
        {
            if (currentWorkspace == EDialogWorkspace.APlus)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.APlus));
            }
            if (currentWorkspace == EDialogWorkspace.OrionPlus)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.OrionPlus));
            }
            if (currentWorkspace == EDialogWorkspace.UniexPlus)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.UniexPlus));
            }
            if (currentWorkspace == EDialogWorkspace.BaePlus)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.BaePlus));
            }
            if (currentWorkspace == EDialogWorkspace.MplusPlus)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.MplusPlus));
            }
            if (currentWorkspace == EDialogWorkspace.WagePlus)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.WagePlus));
            }
            if (currentWorkspace == EDialogWorkspace.RdgdPlus)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.RdgdPlus));
            }
            if (currentWorkspace == EDialogWorkspace.CmdPlus)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.CmdPlus));
            }
            if (currentWorkspace == EDialogWorkspace.IrPlus)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.IrPlus));
            }
            if (currentWorkspace == EDialogWorkspace.NmePlus)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.NmePlus));
            }
            if (currentWorkspace == EDialogWorkspace.MSStat)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.MSStat));
            }
            if (currentWorkspace == EDialogWorkspace.KpPlus)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.KpPlus));
            }
            if (currentWorkspace == EDialogWorkspace.MDiag)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.MDiag));
            }
            return "";
        }
        private string GetWorkspaceLabelOfConnectedDevice_ori()
        {
            // Applies the same thirteen-workspace filter as GetCurrentWorkspaceByKey_ori to the
            // connected device's workspace; any other workspace returns an empty string.
            var workspaceOfConnectedDevice = GetWorkSpaceOfConnectedDevice();
            var nameWorkspaceOfConnectedDevice = DeviceWorkspace.GetDeviceShortNameBy(workspaceOfConnectedDevice);
            if (workspaceOfConnectedDevice == EDialogWorkspace.APlus)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.APlus));
            }
            if (workspaceOfConnectedDevice == EDialogWorkspace.OrionPlus)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.OrionPlus));
            } 
            if (workspaceOfConnectedDevice == EDialogWorkspace.UniexPlus)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.UniexPlus));
            }
           if (workspaceOfConnectedDevice == EDialogWorkspace.CmdPlus)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.CmdPlus));
            }
            if (workspaceOfConnectedDevice == EDialogWorkspace.RdgdPlus)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.RdgdPlus));
            }
            if (workspaceOfConnectedDevice == EDialogWorkspace.BaePlus)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.BaePlus));
            }
            if (workspaceOfConnectedDevice == EDialogWorkspace.MplusPlus)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.MplusPlus));
            }
            if (workspaceOfConnectedDevice == EDialogWorkspace.WagePlus)
            {
                return
                    string.Format(
                        Resources.TextSwitchToAPlusWorkspace,
                        DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.WagePlus));
            }
            if (workspaceOfConnectedDevice == EDialogWorkspace.IrPlus)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.IrPlus));
            }
            if (workspaceOfConnectedDevice == EDialogWorkspace.MSStat)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.MSStat));
            }
            if (workspaceOfConnectedDevice == EDialogWorkspace.MDiag)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.MDiag));
            }
            if (workspaceOfConnectedDevice == EDialogWorkspace.KpPlus)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.KpPlus));
            }
            if (workspaceOfConnectedDevice == EDialogWorkspace.NmePlus)
            {
                return string.Format(Resources.TextSwitchToAPlusWorkspace, DeviceWorkspace.GetDeviceShortNameBy(EDialogWorkspace.NmePlus));
            }
            return "";
        }

        private EDialogWorkspace GetWorkSpaceOfConnectedDevice_ori()
        {
            // Here the device type is consulted only while the FTDI serial link is connected;
            // otherwise the result stays -111 unless a CH17 device is present.
            var currentWorkspace = (EDialogWorkspace)(-111);
            if (DeviceManager.IsCH17UsbDeviceConnected)
            {
                currentWorkspace = EDialogWorkspace.APlus;
            }
            else if (DeviceManager.IsFdtiUsbSerialConnected)
            {
                var currentDevice = DeviceManager.UsbSerialDevice.DeviceType;
                currentWorkspace = GetWorkspaceCombiByCurrentDeviceType(currentDevice).Item2;
            }
            return currentWorkspace;
        }

        private List<Tuple<EBrarerixDeviceType, EDialogWorkspace>> GetWorkspaces()
        {
            // A fresh list is built on every call, so changes to a returned list do not persist.
            // The entry in the initializer is removed by Clear before the fifteen pairs are added.
            var types = new List<Tuple<EBrarerixDeviceType, EDialogWorkspace>>
            {
                new Tuple<EBrarerixDeviceType, EDialogWorkspace>(EBrarerixDeviceType.UniexPlus, EDialogWorkspace.UniexPlus),
            };
            types.Clear();
            // Each device type and each workspace appears once, so the FirstOrDefault lookups in
            // either direction have at most one match.
            types.Add(new Tuple<EBrarerixDeviceType, EDialogWorkspace>(EBrarerixDeviceType.OrionPlus, EDialogWorkspace.OrionPlus));
            types.Add(new Tuple<EBrarerixDeviceType, EDialogWorkspace>(EBrarerixDeviceType.UniexPlus, EDialogWorkspace.UniexPlus));
            types.Add(new Tuple<EBrarerixDeviceType, EDialogWorkspace>(EBrarerixDeviceType.BaePlus, EDialogWorkspace.BaePlus));
            types.Add(new Tuple<EBrarerixDeviceType, EDialogWorkspace>(EBrarerixDeviceType.MPlus, EDialogWorkspace.MplusPlus));
            types.Add(new Tuple<EBrarerixDeviceType, EDialogWorkspace>(EBrarerixDeviceType.WagePlus, EDialogWorkspace.WagePlus));
            types.Add(new Tuple<EBrarerixDeviceType, EDialogWorkspace>(EBrarerixDeviceType.RdgdPlus, EDialogWorkspace.RdgdPlus));
            types.Add(new Tuple<EBrarerixDeviceType, EDialogWorkspace>(EBrarerixDeviceType.CmdPlus, EDialogWorkspace.CmdPlus));
            types.Add(new Tuple<EBrarerixDeviceType, EDialogWorkspace>(EBrarerixDeviceType.IrPlus, EDialogWorkspace.IrPlus));
            types.Add(new Tuple<EBrarerixDeviceType, EDialogWorkspace>(EBrarerixDeviceType.NmePlus, EDialogWorkspace.NmePlus));
            types.Add(new Tuple<EBrarerixDeviceType, EDialogWorkspace>(EBrarerixDeviceType.MSp, EDialogWorkspace.MSStat));
            types.Add(new Tuple<EBrarerixDeviceType, EDialogWorkspace>(EBrarerixDeviceType.KpPlus, EDialogWorkspace.KpPlus));
            types.Add(new Tuple<EBrarerixDeviceType, EDialogWorkspace>(EBrarerixDeviceType.LfMPlus, EDialogWorkspace.MDiag));
            types.Add(new Tuple<EBrarerixDeviceType, EDialogWorkspace>(EBrarerixDeviceType.WplusDisplayPlus, EDialogWorkspace.WirelessDisplayPlus));
            types.Add(new Tuple<EBrarerixDeviceType, EDialogWorkspace>(EBrarerixDeviceType.DisplayWagePlus, EDialogWorkspace.DisplayWagePlus));
            types.Add(new Tuple<EBrarerixDeviceType, EDialogWorkspace>(EBrarerixDeviceType.OrionATPlus, EDialogWorkspace.OrionATPlus));
            return types;
        }

        private void NavigateToOtherWorkspace()
        {
            // Reads the current workspace and the serial device type, then prompts only when the
            // connected hardware belongs to a different workspace.
            var owner = DialogViewsState.MainWindow;
            var currentWorkspace = AppDataContext.MainViewModel.CurrentWorkspaceView;
            var currentDevice = DeviceManager.UsbSerialDevice.DeviceType;
            // Title and message both use the label of the connected device's workspace, computed
            // before it is known whether a prompt is needed.
            var title = string.Format(Resources.TextH42WorkspaceHeader, GetWorkspaceLabelOfConnectedDevice());
            var message = string.Format(Resources.TextH42WorkspaceDescription, GetWorkspaceLabelOfConnectedDevice(), Resources.TextSwitchToOtherWorkspaces);
            // Holds the same fifteen pairs as GetWorkspaces. The collection initializer throws on
            // a duplicate key, so each device type may appear only once.
            var deviceTypeWorkspaceCombi = new Dictionary<EBrarerixDeviceType, EDialogWorkspace>()
            {
                {EBrarerixDeviceType.UniexPlus, EDialogWorkspace.UniexPlus},
                {EBrarerixDeviceType.BaePlus, EDialogWorkspace.BaePlus},
                {EBrarerixDeviceType.MPlus, EDialogWorkspace.MplusPlus},
                {EBrarerixDeviceType.WagePlus, EDialogWorkspace.WagePlus},
                {EBrarerixDeviceType.RdgdPlus, EDialogWorkspace.RdgdPlus},
                {EBrarerixDeviceType.IrPlus, EDialogWorkspace.IrPlus},
                {EBrarerixDeviceType.CmdPlus, EDialogWorkspace.CmdPlus},
                {EBrarerixDeviceType.NmePlus, EDialogWorkspace.NmePlus},
                {EBrarerixDeviceType.MSp, EDialogWorkspace.MSStat},
                {EBrarerixDeviceType.KpPlus, EDialogWorkspace.KpPlus},
                {EBrarerixDeviceType.LfMPlus, EDialogWorkspace.MDiag},
                {EBrarerixDeviceType.WplusDisplayPlus, EDialogWorkspace.WirelessDisplayPlus},
                {EBrarerixDeviceType.DisplayWagePlus, EDialogWorkspace.DisplayWagePlus},

                {EBrarerixDeviceType.OrionPlus, EDialogWorkspace.OrionPlus},
                {EBrarerixDeviceType.OrionATPlus, EDialogWorkspace.OrionATPlus},
            };


            // A CH17 USB device takes priority: if one is connected and APlus is not current, the
            // serial device type is not checked at all.
            if(currentWorkspace != EDialogWorkspace.APlus && DeviceManager.IsCH17UsbDeviceConnected)
            {
                if(ShowConfirmationDialog(title, message, owner))
                {
                    NavigateToWorkSpaceView(EDialogWorkspace.APlus);
                }
                // Set after NavigateToWorkSpaceView, which resets the flag to false, so after a
                // prompt it always ends up true, whether or not the user confirmed.
                IsNavigationAlreadyOccurred = true;
            }
            else
            {
                EDialogWorkspace workspaceofDeviceType;
                // Example: device type MSp while UniexPlus is current maps to MSStat, which
                // differs, so the user is prompted. With MSStat already current, or with a device
                // type missing from the dictionary, nothing happens and the flag is left
                // unchanged.
                if (deviceTypeWorkspaceCombi.TryGetValue(currentDevice, out workspaceofDeviceType) && currentWorkspace != workspaceofDeviceType)
                {
                    if(ShowConfirmationDialog(title, message, owner))
                    {
                        NavigateToWorkSpaceView(workspaceofDeviceType);
                    }
                    IsNavigationAlreadyOccurred = true;
                }
            }
        }
        /// <summary>
        /// Returns true only for MessageBoxResult.OK; any other result counts as declined.
        /// </summary>
        bool ShowConfirmationDialog(string title, string message, Window owner)
        {
           return DraveLio.UIs.Interfaces.MsgBoxUI.MessageBoxExit.ShowWarning(title,
                                                 owner,
                                                 message,
                                                 "",
                                                 MessageBoxImage.Asterisk, true)
                                        == MessageBoxResult.OK;
        }
        #endregion Methods
    }
}

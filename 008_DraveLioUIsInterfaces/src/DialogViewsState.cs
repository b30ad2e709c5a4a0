/*
 * Holds the application's shared WPF controls as static state and offers helpers that act on them:
 * the busy indicator, toast notifications, the main tab control, window visibility and five
 * gradient brushes. Startup code hands controls over through the Set methods, and the other
 * helpers read those static fields. A helper that uses a control before its setter has run either
 * hits a null reference or, where a null check exists, does nothing. Most busy-indicator and toast
 * requests first check flags on AppDataContext.MainViewModel, such as firmware update,
 * import/export and report creation. They then post the work to the UI thread through
 * AppDataContext.BeginInvoke when called from a background thread. The gradient brushes exist from
 * type initialisation but get their stops only when SetMainWindow runs; after that,
 * GetLinearBrushesByIndex and GetReportsLinearBrushesByIndex pick one by a color index taken from
 * the app settings.
 */
using DraveLio.Core;
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.UIControls;
using DraveLio.UIs.Interfaces.NotificationUI.ToastNotification;
using DraveLio.UIs.Interfaces.Views;
using Parago.Windows;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telerik.Windows.Controls;

namespace DraveLio.UIs.Interfaces
{
    /// <summary>
    /// Every member is static, so all callers share one set of control references and brushes for
    /// the whole process.
    /// </summary>
    public class DialogViewsState
    {
        /// <summary>
        /// Nested holder for the main tab control, project tree, project border, ribbon bar and
        /// chart element. Each property is filled by its matching Set method and stays null until
        /// that method runs.
        /// </summary>
        public class CH17Views
        {
            /// <summary>
            /// Every CH17Views property can be read publicly but is written only through the Set
            /// methods below.
            /// </summary>
            public static Border BorderProjectsUI { get; private set; }

            public static UserControl ProjectCH17MainView { get; private set; }

            public static UserControl RibbonBarUI { get; private set; }

            public static TabControl TabControlMainUI { get; private set; }

            public static FrameworkElement TabItemTelerikLinesChart { get; private set; }

            public static TreeView TreeViewProjectsUI { get; private set; }

            /// <summary>
            /// Clears every tab with no null check and no firmware-update check, unlike the outer
            /// ClearTabControlTabItems; TabControlMainUI must already be set.
            /// </summary>
            public static void ClearTabControlItems()
            {
                TabControlMainUI.Items.Clear();
            }

            /// <summary>
            /// Membership test on the tab control's Items collection; it throws if TabControlMainUI
            /// has not been set yet.
            /// </summary>
            public static bool ContainsTabItem(CloseableBrarerixTabItem tabItem)
            {
                return TabControlMainUI.Items.Contains(tabItem);
            }

            /// <summary>
            /// Removes the tab only when it is currently in the collection, so a second call for
            /// the same tab has nothing to do.
            /// </summary>
            public static void RemoveCloseableTabItemControl(CloseableBrarerixTabItem tabItem)
            {
                var ID = tabItem.ID;
                if (ContainsTabItem(tabItem))
                {
                    TabControlMainUI.Items.Remove(tabItem);
                }
            }

            /// <summary>
            /// The null check means a call made before SetProjectsViewGroupBox is silently ignored.
            /// </summary>
            public static void SetProjectBorderUIVisibility(Visibility visible)
            {
                if (BorderProjectsUI != null)
                {
                    BorderProjectsUI.Visibility = visible;
                }
            }

            /// <summary>
            /// This setter and the ones below store the passed control as is; none checks for null
            /// or an existing value, so a later call replaces the earlier reference.
            /// </summary>
            public static void SetProjectMainContentUI(UserControl projectmainContentUI)
            {
                ProjectCH17MainView = projectmainContentUI;
            }

            public static void SetProjectsTreeView(TreeView treeview)
            {
                TreeViewProjectsUI = treeview;
            }

            public static void SetProjectsViewGroupBox(Border borderUI)
            {
                BorderProjectsUI = borderUI;
            }

            public static void SetRibbonBar(UserControl ribbonBar)
            {
                RibbonBarUI = ribbonBar;
            }

            public static void SetTabControlMainUI(TabControl tabcontrolMainUI)
            {
                TabControlMainUI = tabcontrolMainUI;
            }

            public static void SetTabItemTelerikLinesChart(FrameworkElement userControl)
            {
                TabItemTelerikLinesChart = userControl;
            }
        }

        /// <summary>
        /// Created once at type initialisation with a null argument and shared by all callers.
        /// </summary>
        public static ProgressDialog MainProgressDialog = new ProgressDialog(null);

        private static System.Windows.Controls.Primitives.MenuBase _ribbonApplicationMenu;

        private static Border _borderChargeAddActions;
        private static Border _borderGridMeasurementDataGridUI;
        /// <summary>
        /// The five brushes are created empty here; their direction and gradient stops are added
        /// only by InitializeLinearBrushes, which SetMainWindow calls.
        /// </summary>
        private static LinearGradientBrush linearGradientBrushesFifth = new LinearGradientBrush();
        private static LinearGradientBrush linearGradientBrushesFirst = new LinearGradientBrush();
        private static LinearGradientBrush linearGradientBrushesFourth = new LinearGradientBrush();
        private static LinearGradientBrush gradientBrushesSecond = new LinearGradientBrush();
        private static LinearGradientBrush linearGradientBrushesThird = new LinearGradientBrush();
        /// <summary>
        /// Filled lazily from ViewModelToastNotification.Instance by the property of the same name.
        /// </summary>
        private static ViewModelToastNotification m_notificationViewModel;
        private static RadBusyIndicator m_RadBusyIndicator;
        private static Window m_Windows;

        /// <summary>
        /// Written only through SetChargeBorderAddActions, since the setter is private.
        /// </summary>
        public static Border BorderChargeAddActions
        {
            get { return _borderChargeAddActions; }
            private set { _borderChargeAddActions = value; }
        }

        /// <summary>
        /// Unlike its neighbours, both accessors are public, so any caller can replace this border
        /// directly.
        /// </summary>
        public static Border BorderGridMeasurementDataGridUI { get => _borderGridMeasurementDataGridUI; set => _borderGridMeasurementDataGridUI = value; }

        public static IWindowsExternalDisplayChartService ExternalChartWindow { get; set; }

        /// <summary>
        /// These read-only accessors return the shared brush instances themselves, so a change made
        /// to one shows wherever that brush is in use.
        /// </summary>
        public static LinearGradientBrush LinearGradientBrushesFifth
        {
            get { return linearGradientBrushesFifth; }
        }

        public static LinearGradientBrush LinearGradientBrushesFirst
        {
            get { return linearGradientBrushesFirst; }
        }

        public static LinearGradientBrush LinearGradientBrushesFourth
        {
            get { return linearGradientBrushesFourth; }
        }

        public static LinearGradientBrush LinearGradientBrushesSecond
        {
            get { return gradientBrushesSecond; }
        }

        public static LinearGradientBrush LinearGradientBrushesThird
        {
            get { return linearGradientBrushesThird; }
        }

        /// <summary>
        /// Set together with the main window by SetMainWindow.
        /// </summary>
        public static Border MainDraveLioContent { get; private set; }
        /// <summary>
        /// Returns the window stored by SetMainWindow; it is null until that runs, and HideDraveLio
        /// and ShowDraveLio do not check for that.
        /// </summary>
        public static Window MainWindow => m_Windows;

        public static Window OwnerWindowXYAxisSettings { get; set; }

        public static RadBusyIndicator RadBusyIndicator { get => m_RadBusyIndicator; private set => m_RadBusyIndicator = value; }

        public static Telerik.WinControls.UI.RadChartView RadChartViewLineChart { get; set; }

        public static FrameworkElement RasterMessungZwischenAblage { get; set; }

        public static System.Windows.Controls.Primitives.MenuBase RibbonApplicationMenu { get => _ribbonApplicationMenu; }

        public static UserControl TelerikMeasurementDataGridView { get; private set; }

        /// <summary>
        /// Caches the singleton on the first read; later reads return the cached field without
        /// touching Instance again.
        /// </summary>
        public static ViewModelToastNotification ViewModelToastNotification
        {
            get
            {
                if (m_notificationViewModel == null)
                {
                    m_notificationViewModel = ViewModelToastNotification.Instance;
                }

                return m_notificationViewModel;
            }
        }

        /// <summary>
        /// Skipped entirely while a firmware update runs, so the open tabs stay. Otherwise it
        /// clears the tabs and the selection; any exception, such as a NullReferenceException when
        /// TabControlMainUI is not yet set, is logged and not rethrown.
        /// </summary>
        public static void ClearTabControlTabItems()
        {
            if (AppDataContext.MainViewModel.IsFirmwareUpdatesRunning)
            {
                return;
            }

            try
            {
                CH17Views.TabControlMainUI.Items.Clear();
                CH17Views.TabControlMainUI.SelectedItem = null;
            }
            catch (Exception exc)
            {
                BrarerixLogger.LogBook.LogEntry("ClearTabControlTabItems()", exc);
            }
        }

        /// <summary>
        /// Has no firmware or import/export check, so it closes toasts in every state.
        /// </summary>
        public static void CloseAllToastNotifications()
        {
            ViewModelToastNotification.Instance.CloseAllOpeningToastNotifications();
        }

        /// <summary>
        /// Spins in an empty loop until the stopwatch passes duration milliseconds, keeping the
        /// calling thread and a CPU core busy the whole time; on the UI thread nothing redraws
        /// meanwhile. A duration of 0 or less ends after one pass: for -5, an elapsed time of 0 is
        /// not below -5, so it returns at once.
        /// </summary>
        public static void DelayTimerMilliSecond(int duration)
        {
            var stopWatch = Stopwatch.StartNew();
            do
            {
            } while (stopWatch.ElapsedMilliseconds < duration);
        }

        /// <summary>
        /// Runs the same spin on a thread-pool thread through Task.Run, so an awaiting caller is
        /// not blocked, though a pool thread stays busy for the whole duration.
        /// </summary>
        public static async System.Threading.Tasks.Task DelayTimerMilliSecondsAsync(int duration)
        {
            await Task.Run(() =>
            {
                DelayTimerMilliSecond(duration);
            });
        }

        /// <summary>
        /// Only forwards; the software-update and firmware-update rules and the move to the UI
        /// thread are in OnExecuteDisableBusyIndication.
        /// </summary>
        public static void DisableRadBusyIndicator()
        {
            OnExecuteDisableBusyIndication();
        }

        /// <summary>
        /// Unlike EnableRadBusyIndicator, it does not skip during an import or export task and has
        /// no MainViewModel null check of its own. The remaining checks happen in
        /// OnExecuteEnableBusyIndication and ShowRadBusyIndicator.
        /// </summary>
        public static void DisplayRadBusyIndicator(bool isBusyIndertiminate = true, string content = null)
        {
            try
            {
                OnExecuteEnableBusyIndication(isBusyIndertiminate, content);
            }
            catch (Exception exc)
            {
                BrarerixLogger.LogBook.LogEntry("DisplayRadBusyIndicator", exc);
            }
        }

        /// <summary>
        /// Assumes SetRibbonApplicationMenu has run; with no menu stored, the Visibility assignment
        /// throws.
        /// </summary>
        public static void DisplayRibbonApplicationMenu()
        {
            RibbonApplicationMenu.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Does nothing when MainViewModel is null or while an import/export task or firmware
        /// update runs. Otherwise it takes the same path as DisplayRadBusyIndicator.
        /// </summary>
        public static void EnableRadBusyIndicator(bool isIndeterminate = true, string content = null)
        {
            try
            {
                if (AppDataContext.MainViewModel == null)
                {
                    return;
                }

                if (AppDataContext.MainViewModel.IsImportOrExportTaskStarted || AppDataContext.MainViewModel.IsFirmwareUpdatesRunning)
                {
                    return;
                }

                OnExecuteEnableBusyIndication(isIndeterminate, content);
            }
            catch (Exception exc)
            {
                BrarerixLogger.LogBook.LogEntry("EnableRadBusyIndicator", exc);
            }
        }

        /// <summary>
        /// Turns the progress busy state on, awaits serialization of the current app, and turns the
        /// busy state off again. The disable call sits after the try/catch, so it runs both on
        /// success and after a logged failure. An exception from EnableRadProgressBusy itself
        /// happens before the try and reaches the caller.
        /// </summary>
        public static async Task ExecuteSerializeAppWithMetaDataAsync()
        {
            AppDataContext.MainViewModel.EnableRadProgressBusy();
            try
            {
                await AppDataContext.MainViewModel.SerializeCurrentBrarerixAppAsync();
            }
            catch (Exception exc)
            {
                AppDataContext.BrarerixApp.Logbook.LogEntry("OnClosingReportWindow", exc);
            }

            AppDataContext.MainViewModel.DisableRadProgressBusy();
        }

        /// <summary>
        /// A negative index means the chart color setting is used. The view mode then overrides
        /// whatever index was chosen: chart mode uses RasterMessungIndexSelectedColor and grid
        /// report mode uses the ReportRasterSettings value, so the argument counts only in other
        /// modes. Example: index 3 in a mode that is neither returns the fourth (green) brush,
        /// while chart mode with the setting at 1 returns the second (blue) one.
        /// </summary>
        public static LinearGradientBrush GetLinearBrushesByIndex(int index = -1)
        {
            int indexSelected = index;

            if (indexSelected < 0)
            {
                indexSelected = AppDataContext.BrarerixApp.AppAxisGlobalSettings.RasterMessungIndexSelectedColor;
            }

            if (AppDataContext.BrarerixApp.GridReportViewMode == EReportViewMode.eChartViewMode)
            {
                indexSelected = AppDataContext.BrarerixApp.AppAxisGlobalSettings.RasterMessungIndexSelectedColor;
            }
            else if (AppDataContext.BrarerixApp.GridReportViewMode == EReportViewMode.eGridReportViewModel)
            {
                indexSelected = AppDataContext.BrarerixApp.AppAxisGlobalSettings.ReportRasterSettings.RasterMessungIndexSelectedColor;
            }

            // Indices 0 to 4 map to the first through fifth brushes; any other value, such as 7,
            // falls through to the first (gray-to-red) brush.
            if (indexSelected == 0)
            {
                return LinearGradientBrushesFirst;
            }
            else if (indexSelected == 1)
            {
                return LinearGradientBrushesSecond;
            }
            else if (indexSelected == 2)
            {
                return LinearGradientBrushesThird;
            }
            else if (indexSelected == 3)
            {
                return LinearGradientBrushesFourth;
            }
            else if (indexSelected == 4)
            {
                return LinearGradientBrushesFifth;
            }

            return LinearGradientBrushesFirst;
        }

        /// <summary>
        /// Report variant: a negative index takes the report raster color setting, and unlike
        /// GetLinearBrushesByIndex, an explicit index is never overridden by the view mode.
        /// Example: index 2 returns the third (brown) brush in every mode.
        /// </summary>
        public static LinearGradientBrush GetReportsLinearBrushesByIndex(int index = -1)
        {
            int indexSelected = index;

            if (indexSelected < 0)
            {
                indexSelected = AppDataContext.BrarerixApp.AppAxisGlobalSettings.ReportRasterSettings.RasterMessungIndexSelectedColor;
            }

            if (indexSelected == 0)
            {
                return LinearGradientBrushesFirst;
            }
            else if (indexSelected == 1)
            {
                return LinearGradientBrushesSecond;
            }
            else if (indexSelected == 2)
            {
                return LinearGradientBrushesThird;
            }
            else if (indexSelected == 3)
            {
                return LinearGradientBrushesFourth;
            }
            else if (indexSelected == 4)
            {
                return LinearGradientBrushesFifth;
            }

            return LinearGradientBrushesFirst;
        }

        /// <summary>
        /// Hides the window rather than closing it, so it keeps its state and ShowDraveLio can
        /// bring it back.
        /// </summary>
        public static void HideDraveLio()
        {
            MainWindow.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// With ignoreCondition true (the default), the toast opens without the MainViewModel null
        /// check and firmware-update check; false routes it through the helper that applies them. A
        /// call with four arguments binds to the overload below, because C# prefers the candidate
        /// that needs no default values, so reaching this overload takes a fifth argument.
        /// </summary>
        public static void OpenAndShowSystemNotifyIconOnUsbConnection(string messageId, string message, string title, int duration = 5000, bool ignoreCondition = true)
        {
            if (ignoreCondition)
            {
                OnOpenNotification(messageId, message, title, duration);
            }
            else
            {
                OpenAndShowSystemNotifyIconOnUsbConnectionHelperFcn(messageId, message, title, duration);
            }
        }

        /// <summary>
        /// Always applies the helper's checks, and logs any exception raised while posting or
        /// showing the toast instead of passing it on.
        /// </summary>
        public static void OpenAndShowSystemNotifyIconOnUsbConnection(string messageId, string message, string title, int duration = 5000)
        {
            try
            {
                OpenAndShowSystemNotifyIconOnUsbConnectionHelperFcn(messageId, message, title, duration);
            }
            catch (Exception exc)
            {
                BrarerixLogger.LogBook.LogEntry("open_toast_notification(20005QA)", exc);
            }
        }

        /// <summary>
        /// Opens a toast unless MainViewModel is null, report creation has started, a firmware
        /// update runs, or an import/export task runs while IgnorePrecondition is false. Setting
        /// IgnorePrecondition to true lets toasts through during import/export only; the other
        /// checks still apply.
        /// </summary>
        public static void OpenAndShowSystemSimpleNotifyIcon(string messageId, string message, string title, int duration, System.Drawing.Bitmap bitmap = null)
        {
            if (AppDataContext.MainViewModel == null)
            {
                return;
            }
            if (AppDataContext.IsReportErstellungStarted)
            {
                // Ignore this session
                return;
            }

            if (AppDataContext.MainViewModel.IsImportOrExportTaskStarted && (AppDataContext.MainViewModel.IgnorePrecondition == false))
            {
                return;
            }

            // The as cast leaves the image null whenever ToBitmapSource yields another
            // BitmapSource type, and a null bitmap clears it too.
            try
            {
                // The toast view model is shared, so an image left from an earlier toast is
                // replaced by this toast's image (or none).
                ViewModelToastNotification.BitMapImage = bitmap?.ToBitmapSource() as System.Windows.Media.Imaging.BitmapImage;
                // The firmware check comes after the image is assigned, so during an update the
                // shared image is still replaced but no toast opens.
                if (AppDataContext.MainViewModel.IsFirmwareUpdatesRunning == false)
                {
                    OnOpenNotification(messageId, message, title, duration);
                }
            }
            catch (Exception exc)
            {
                BrarerixLogger.LogBook.LogEntry("OpenAndShowSystemSimple(SER03)", exc);
            }
        }

        /// <summary>
        /// Checks only the import/export flag. MainViewModel is used without a null check, and the
        /// firmware and report checks of the other variants are not applied.
        /// </summary>
        public static void OpenAndShowSystemSimpleNotifyIcon2(string messageId, string message, string title, int duration)
        {
            if (AppDataContext.MainViewModel.IsImportOrExportTaskStarted)
            {
                return;
            }

            OnOpenNotification(messageId, message, title, duration);
        }

        /// <summary>
        /// Both null-conditional steps make this do nothing when the view model or its command is
        /// missing; the command receives null as its parameter.
        /// </summary>
        public static void RemoveAllNotification()
        {
            ViewModelToastNotification?.RemoveAllToastCommand?.Execute(null);
        }

        public static void SetChargeBorderAddActions(Border borderAddCharge)
        {
            BorderChargeAddActions = borderAddCharge;
        }

        /// <summary>
        /// Null controls are ignored, so callers may pass a control that has not been created yet.
        /// </summary>
        public static void SetControlEnableOrDisable(Control userControl, bool isEnable)
        {
            if (userControl != null)
            {
                userControl.IsEnabled = isEnable;
            }
        }

        public static void SetBrarerixIndicator(RadBusyIndicator indicator)
        {
            RadBusyIndicator = indicator;
        }

        /// <summary>
        /// Stores the window and its content border, then adds gradient stops to all five brushes.
        /// The stops are appended to the shared brushes, so each further call adds another full set
        /// to each brush.
        /// </summary>
        public static void SetMainWindow(Window window, Border mainBorder)
        {
            m_Windows = window;
            MainDraveLioContent = mainBorder;
            InitializeLinearBrushes();
        }

        public static void SetRibbonApplicationMenu(System.Windows.Controls.Primitives.MenuBase ribbonApplicationMenu)
        {
            _ribbonApplicationMenu = ribbonApplicationMenu;
        }

        /// <summary>
        /// The first non-null control is kept and later calls are ignored. A null argument leaves
        /// the slot empty, so a following call can still fill it.
        /// </summary>
        public static void SetTelerikMeasurementDataGridView(UserControl telerikMeasDataGridView)
        {
            if (TelerikMeasurementDataGridView == null)
            {
                TelerikMeasurementDataGridView = telerikMeasDataGridView;
            }
        }

        public static void ShowDraveLio()
        {
            MainWindow.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Calls GetLinearBrushesByIndex with its default of -1, so the color comes from the
        /// settings and the current report view mode; a null border is ignored.
        /// </summary>
        public static void UpdateBorderBackground(Border borderMeasurementColorHeat)
        {
            if (borderMeasurementColorHeat != null)
            {
                borderMeasurementColorHeat.Background = GetLinearBrushesByIndex();
            }
        }

        /// <summary>
        /// Turns a step number into a stop offset, e.g. step 4 of 16 gives 0.25 and step 16 gives
        /// 1. firstValue is a double, so the division is floating-point even though the callers
        /// pass whole numbers; a secondValue of 0 would give infinity or NaN rather than throwing.
        /// </summary>
        private static double GetOffSet(double firstValue, int secondValue)
        {
            return (double)firstValue / secondValue;
        }

        /// <summary>
        /// Fills the fourth brush with stops running from near-white green to pure green (0,255,0)
        /// at 9/16, then darkening to (0,77,0) at 1.
        /// </summary>
        private static void InitializeGradientColorsGreen()
        {
            // StartPoint (0,0) and EndPoint (1,1), used by all five brushes, run the gradient
            // diagonally from the top-left to the bottom-right corner of the painted area, in the
            // default coordinates relative to its bounds.
            linearGradientBrushesFourth.StartPoint = new Point(0, 0);
            linearGradientBrushesFourth.EndPoint = new Point(1, 1);
            // max is the last step number, so 17 stops (0 through 16) spaced 0.0625 apart cover
            // the whole range from 0 to 1; the other 16-step ramps use the same layout.
            int max = 16;
            linearGradientBrushesFourth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(230, 255, 230), Offset = GetOffSet(0, max) });
            linearGradientBrushesFourth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(204, 255, 204), Offset = GetOffSet(1, max) });
            linearGradientBrushesFourth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(179, 255, 179), Offset = GetOffSet(2, max) });
            linearGradientBrushesFourth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(153, 255, 153), Offset = GetOffSet(3, max) });
            linearGradientBrushesFourth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(128, 255, 128), Offset = GetOffSet(4, max) });
            linearGradientBrushesFourth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(102, 255, 102), Offset = GetOffSet(5, max) });
            linearGradientBrushesFourth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(77, 255, 77), Offset = GetOffSet(6, max) });
            linearGradientBrushesFourth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(51, 255, 51), Offset = GetOffSet(7, max) });
            linearGradientBrushesFourth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(26, 255, 26), Offset = GetOffSet(8, max) });

            linearGradientBrushesFourth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(0, 255, 0), Offset = GetOffSet(9, max) });
            linearGradientBrushesFourth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(0, 230, 0), Offset = GetOffSet(10, max) });
            linearGradientBrushesFourth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(0, 204, 0), Offset = GetOffSet(11, max) });
            linearGradientBrushesFourth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(0, 179, 0), Offset = GetOffSet(12, max) });
            linearGradientBrushesFourth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(0, 153, 0), Offset = GetOffSet(13, max) });
            linearGradientBrushesFourth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(0, 128, 0), Offset = GetOffSet(14, max) });
            linearGradientBrushesFourth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(0, 102, 0), Offset = GetOffSet(15, max) });
            linearGradientBrushesFourth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(0, 77, 0), Offset = GetOffSet(16, max) });
        }

        /// <summary>
        /// Fifth brush with the same 17-stop layout: pale pink-violet to magenta (255,0,255) at
        /// 9/16, then darkening to (77,0,77).
        /// </summary>
        private static void InitializeGradientColorsViolet()
        {
            linearGradientBrushesFifth.StartPoint = new Point(0, 0);
            linearGradientBrushesFifth.EndPoint = new Point(1, 1);
            int max = 16;
            linearGradientBrushesFifth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(255, 230, 255), Offset = GetOffSet(0, max) });
            linearGradientBrushesFifth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(255, 204, 255), Offset = GetOffSet(1, max) });
            linearGradientBrushesFifth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(255, 179, 255), Offset = GetOffSet(2, max) });
            linearGradientBrushesFifth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(255, 153, 255), Offset = GetOffSet(3, max) });
            linearGradientBrushesFifth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(255, 128, 255), Offset = GetOffSet(4, max) });
            linearGradientBrushesFifth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(255, 102, 255), Offset = GetOffSet(5, max) });
            linearGradientBrushesFifth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(255, 77, 255), Offset = GetOffSet(6, max) });
            linearGradientBrushesFifth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(255, 51, 255), Offset = GetOffSet(7, max) });
            linearGradientBrushesFifth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(255, 26, 255), Offset = GetOffSet(8, max) });
            linearGradientBrushesFifth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(255, 0, 255), Offset = GetOffSet(9, max) });

            linearGradientBrushesFifth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(230, 0, 230), Offset = GetOffSet(10, max) });
            linearGradientBrushesFifth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(204, 0, 204), Offset = GetOffSet(11, max) });
            linearGradientBrushesFifth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(179, 0, 179), Offset = GetOffSet(12, max) });
            linearGradientBrushesFifth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(153, 0, 153), Offset = GetOffSet(13, max) });
            linearGradientBrushesFifth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(128, 0, 128), Offset = GetOffSet(14, max) });
            linearGradientBrushesFifth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(102, 0, 102), Offset = GetOffSet(15, max) });
            linearGradientBrushesFifth.GradientStops.Add(new GradientStop { Color = Color.FromRgb(77, 0, 77), Offset = GetOffSet(16, max) });
        }

        /// <summary>
        /// Third brush with the same 17-stop layout: pale cream to orange (255,119,0) at 9/16, then
        /// darker browns down to (77,36,0).
        /// </summary>
        private static void InitializeGradientsBrownColors()
        {
            linearGradientBrushesThird.StartPoint = new Point(0, 0);
            linearGradientBrushesThird.EndPoint = new Point(1, 1);
            int max = 16;
            linearGradientBrushesThird.GradientStops.Add(new GradientStop { Color = Color.FromRgb(255, 242, 230), Offset = GetOffSet(0, max) });
            linearGradientBrushesThird.GradientStops.Add(new GradientStop { Color = Color.FromRgb(255, 229, 204), Offset = GetOffSet(1, max) });
            linearGradientBrushesThird.GradientStops.Add(new GradientStop { Color = Color.FromRgb(255, 215, 179), Offset = GetOffSet(2, max) });
            linearGradientBrushesThird.GradientStops.Add(new GradientStop { Color = Color.FromRgb(255, 201, 153), Offset = GetOffSet(3, max) });
            linearGradientBrushesThird.GradientStops.Add(new GradientStop { Color = Color.FromRgb(255, 187, 128), Offset = GetOffSet(4, max) });
            linearGradientBrushesThird.GradientStops.Add(new GradientStop { Color = Color.FromRgb(255, 173, 102), Offset = GetOffSet(5, max) });
            linearGradientBrushesThird.GradientStops.Add(new GradientStop { Color = Color.FromRgb(255, 160, 77), Offset = GetOffSet(6, max) });
            linearGradientBrushesThird.GradientStops.Add(new GradientStop { Color = Color.FromRgb(255, 146, 51), Offset = GetOffSet(7, max) });
            linearGradientBrushesThird.GradientStops.Add(new GradientStop { Color = Color.FromRgb(255, 133, 26), Offset = GetOffSet(8, max) });

            linearGradientBrushesThird.GradientStops.Add(new GradientStop { Color = Color.FromRgb(255, 119, 0), Offset = GetOffSet(9, max) });
            linearGradientBrushesThird.GradientStops.Add(new GradientStop { Color = Color.FromRgb(230, 107, 0), Offset = GetOffSet(10, max) });
            linearGradientBrushesThird.GradientStops.Add(new GradientStop { Color = Color.FromRgb(204, 95, 0), Offset = GetOffSet(11, max) });
            linearGradientBrushesThird.GradientStops.Add(new GradientStop { Color = Color.FromRgb(179, 80, 0), Offset = GetOffSet(12, max) });
            linearGradientBrushesThird.GradientStops.Add(new GradientStop { Color = Color.FromRgb(153, 71, 0), Offset = GetOffSet(13, max) });
            linearGradientBrushesThird.GradientStops.Add(new GradientStop { Color = Color.FromRgb(128, 60, 0), Offset = GetOffSet(14, max) });
            linearGradientBrushesThird.GradientStops.Add(new GradientStop { Color = Color.FromRgb(102, 48, 0), Offset = GetOffSet(15, max) });
            linearGradientBrushesThird.GradientStops.Add(new GradientStop { Color = Color.FromRgb(77, 36, 0), Offset = GetOffSet(16, max) });
        }

        /// <summary>
        /// Second brush with the same 17-stop layout: very light blue-gray to (70,135,185) at 9/16,
        /// then darker blues down to (21,41,55).
        /// </summary>
        private static void InitializeGradientsColors()
        {
            gradientBrushesSecond.StartPoint = new Point(0, 0);
            gradientBrushesSecond.EndPoint = new Point(1, 1);
            int max = 16;
            gradientBrushesSecond.GradientStops.Add(new GradientStop { Color = Color.FromRgb(237, 243, 248), Offset = GetOffSet(0, max) });
            gradientBrushesSecond.GradientStops.Add(new GradientStop { Color = Color.FromRgb(218, 231, 241), Offset = GetOffSet(1, max) });
            gradientBrushesSecond.GradientStops.Add(new GradientStop { Color = Color.FromRgb(200, 219, 234), Offset = GetOffSet(2, max) });
            gradientBrushesSecond.GradientStops.Add(new GradientStop { Color = Color.FromRgb(181, 207, 227), Offset = GetOffSet(3, max) });
            gradientBrushesSecond.GradientStops.Add(new GradientStop { Color = Color.FromRgb(163, 195, 220), Offset = GetOffSet(4, max) });
            gradientBrushesSecond.GradientStops.Add(new GradientStop { Color = Color.FromRgb(144, 183, 213), Offset = GetOffSet(5, max) });
            gradientBrushesSecond.GradientStops.Add(new GradientStop { Color = Color.FromRgb(126, 171, 206), Offset = GetOffSet(6, max) });
            gradientBrushesSecond.GradientStops.Add(new GradientStop { Color = Color.FromRgb(107, 159, 199), Offset = GetOffSet(7, max) });
            gradientBrushesSecond.GradientStops.Add(new GradientStop { Color = Color.FromRgb(89, 147, 192), Offset = GetOffSet(8, max) });
            gradientBrushesSecond.GradientStops.Add(new GradientStop { Color = Color.FromRgb(70, 135, 185), Offset = GetOffSet(9, max) });

            gradientBrushesSecond.GradientStops.Add(new GradientStop { Color = Color.FromRgb(63, 122, 166), Offset = GetOffSet(10, max) });
            gradientBrushesSecond.GradientStops.Add(new GradientStop { Color = Color.FromRgb(56, 108, 148), Offset = GetOffSet(11, max) });
            gradientBrushesSecond.GradientStops.Add(new GradientStop { Color = Color.FromRgb(49, 95, 129), Offset = GetOffSet(12, max) });
            gradientBrushesSecond.GradientStops.Add(new GradientStop { Color = Color.FromRgb(42, 81, 111), Offset = GetOffSet(13, max) });
            gradientBrushesSecond.GradientStops.Add(new GradientStop { Color = Color.FromRgb(35, 68, 92), Offset = GetOffSet(14, max) });
            gradientBrushesSecond.GradientStops.Add(new GradientStop { Color = Color.FromRgb(28, 55, 74), Offset = GetOffSet(15, max) });
            gradientBrushesSecond.GradientStops.Add(new GradientStop { Color = Color.FromRgb(21, 41, 55), Offset = GetOffSet(16, max) });
        }

        /// <summary>
        /// Adds stops to the brushes in index order 0 to 4; within this class it is called only
        /// from SetMainWindow.
        /// </summary>
        private static void InitializeLinearBrushes()
        {
            InitializeMultiGradientColorsSelection01();
            InitializeGradientsColors();
            InitializeGradientsBrownColors();
            InitializeGradientColorsGreen();
            InitializeGradientColorsViolet();
        }

        /// <summary>
        /// First brush, also returned for out-of-range indices: five fixed stops at quarter steps
        /// run from light gray through light blue, green and yellow to red.
        /// </summary>
        private static void InitializeMultiGradientColorsSelection01()
        {
            linearGradientBrushesFirst.StartPoint = new Point(0, 0);
            linearGradientBrushesFirst.EndPoint = new Point(1, 1);

            linearGradientBrushesFirst.GradientStops.Add(new GradientStop { Color = Color.FromRgb(224, 224, 224), Offset = 0 });
            linearGradientBrushesFirst.GradientStops.Add(new GradientStop { Color = Color.FromRgb(179, 179, 255), Offset = 0.25 });
            linearGradientBrushesFirst.GradientStops.Add(new GradientStop { Color = Color.FromRgb(0, 255, 0), Offset = 0.50 });
            linearGradientBrushesFirst.GradientStops.Add(new GradientStop { Color = Color.FromRgb(255, 255, 0), Offset = 0.75 });
            linearGradientBrushesFirst.GradientStops.Add(new GradientStop { Color = Color.FromRgb(255, 0, 0), Offset = 1 });
        }

        /// <summary>
        /// During a software update or firmware update, it calls EnableRadBusyIndicator instead of
        /// hiding the indicator. Traced through, a firmware update stops that call at
        /// EnableRadBusyIndicator's own check, and a software update stops it in
        /// ShowRadBusyIndicator, so the indicator keeps its current state. Otherwise IsBusy is set
        /// to false on the UI thread.
        /// </summary>
        private static void OnExecuteDisableBusyIndication()
        {
            try
            {
                if (AppDataContext.MainViewModel == null)
                {
                    return;
                }

                if (AppDataContext.IsDraveLioProSoftwareUpdateStarted || AppDataContext.MainViewModel.IsFirmwareUpdatesRunning)
                {
                    EnableRadBusyIndicator();
                    return;
                }

                // From a background thread, the change is posted to the UI thread and the method
                // returns right after posting; the indicator is a WPF control and is set only from
                // there.
                if (AppDataContext.IsCallingThreadInBackGround())
                {
                    AppDataContext.BeginInvoke(new Action(() =>
                    {
                        SetRadBusyIndicatorProperty(false);
                    }));

                    return;
                }

                SetRadBusyIndicatorProperty(false);
            }
            catch (System.ComponentModel.Win32Exception exc)
            {
                BrarerixLogger.LogBook.LogEntry("Win32Exception(Win32Exception-234)", exc);
            }
            catch (Exception exc)
            {
                BrarerixLogger.LogBook.LogEntry("OnExecuteDisableBusyIndication(ere234)", exc);
            }
        }

        /// <summary>
        /// Returns early if no indicator was registered through SetBrarerixIndicator; otherwise it
        /// shows the indicator directly on the UI thread or posts ShowRadBusyIndicator there.
        /// Exceptions raised during this call are logged, but one thrown later inside the posted
        /// action is outside this try.
        /// </summary>
        private static void OnExecuteEnableBusyIndication(bool isBusyIndertiminate, string content)
        {
            if (RadBusyIndicator == null)
            {
                return;
            }

            try
            {
                if (AppDataContext.IsCallingThreadInBackGround())
                {
                    AppDataContext.BeginInvoke(new Action(() =>
                    {
                        ShowRadBusyIndicator(isBusyIndertiminate, content);
                    }));

                    return;
                }

                ShowRadBusyIndicator(isBusyIndertiminate, content);
            }
            catch (Exception exc)
            {
                BrarerixLogger.LogBook.LogEntry("OnExecuteEnableBusyIndication()", exc);
            }
        }

        /// <summary>
        /// Has no gating of its own, so callers apply their checks first. A call from a background
        /// thread is posted to the UI thread, and the method returns right after posting.
        /// </summary>
        private static void OnOpenNotification(string messageId, string message, string title, int duration)
        {
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                AppDataContext.BeginInvoke(new Action(() =>
                {
                    OnOpenNotificationFcn(messageId, message, title, duration);
                }));

                return;
            }

            OnOpenNotificationFcn(messageId, message, title, duration);
        }

        /// <summary>
        /// Every field is written on the one shared toast view model before PopToastCommand runs,
        /// so the popped toast reads this call's values; toasts opened one after another each
        /// overwrite the previous settings. The duration is both stored and passed as the command
        /// parameter.
        /// </summary>
        private static void OnOpenNotificationFcn(string messageId, string message, string title, int duration)
        {
            ViewModelToastNotification.MessageCategory = AppDataContext.RemoveSpecialCharacters(messageId, "");
            ViewModelToastNotification.Duration = duration;
            ViewModelToastNotification.AutoWidth = true;
            ViewModelToastNotification.Text = message;
            ViewModelToastNotification.Title = title;
            ViewModelToastNotification.PopToastCommand.Execute(duration);
        }

        /// <summary>
        /// Applies the MainViewModel null check and the firmware-update check, then hands off to
        /// OnOpenNotification, which handles the move to the UI thread.
        /// </summary>
        private static void OpenAndShowSystemNotifyIconOnUsbConnectionHelperFcn(string messageId, string message, string title, int duration)
        {
            if (AppDataContext.MainViewModel == null)
            {
                return;
            }
            if (AppDataContext.MainViewModel.IsFirmwareUpdatesRunning == false)
            {
                OnOpenNotification(messageId, message, title, duration);
            }
        }

        /// <summary>
        /// Ignores a null indicator and drops any request to clear IsBusy made while a firmware
        /// update runs; a request to set IsBusy to true is never blocked here.
        /// </summary>
        private static void SetRadBusyIndicatorProperty(bool valueProperty)
        {
            if (RadBusyIndicator == null)
            {
                return;
            }

            if (((valueProperty == false) && (AppDataContext.MainViewModel.IsFirmwareUpdatesRunning == true)))
            {
                return;
            }

            RadBusyIndicator.IsBusy = valueProperty;
        }

        /// <summary>
        /// These checks run when the indicator is shown, which for a posted call is after the
        /// request, so a flag set in between still stops it.
        /// </summary>
        private static void ShowRadBusyIndicator(bool isBusyIndertiminate, string content)
        {
            if (AppDataContext.MainViewModel == null)
            {
                return;
            }

            if (AppDataContext.IsDraveLioProSoftwareUpdateStarted || AppDataContext.MainViewModel.IsFirmwareUpdatesRunning)
            {
                return;
            }

            if (RadBusyIndicator == null)
            {
                return;
            }

            // Null or empty content shows the default loading text from Resources. The chosen text
            // is kept on BrarerixApp.RadBusyContent as well as on the indicator.
            if (string.IsNullOrEmpty(content))
            {
                AppDataContext.BrarerixApp.RadBusyContent = Resources.TextRadBusyIndicatorWerdenGeladen;
            }
            else
            {
                AppDataContext.BrarerixApp.RadBusyContent = content;
            }

            // The indeterminate flag is stored on BrarerixApp.ProgressBar first and copied from
            // there to the indicator below.
            AppDataContext.BrarerixApp.ProgressBar.IsRadBusyIndeterminate = isBusyIndertiminate;
            RadBusyIndicator.Visibility = Visibility.Visible;
            if (!string.IsNullOrEmpty(content))
            {
                RadBusyIndicator.Visibility = Visibility.Visible;
            }

            RadBusyIndicator.BusyContent = AppDataContext.BrarerixApp.RadBusyContent;
            // The flag is read back through null-conditional access. IsIndeterminate is only
            // assigned when both BrarerixApp and ProgressBar exist.
            var isIndeterminate = AppDataContext.BrarerixApp?.ProgressBar?.IsRadBusyIndeterminate;
            if (isIndeterminate != null)
            {
                RadBusyIndicator.IsIndeterminate = (bool)isIndeterminate;
            }

            // IsBusy is set last, after the content, visibility and mode are in place.
            RadBusyIndicator.IsBusy = true;
        }
    }
}

/*
 * Keeps process-wide static references to the main window and its key WPF controls, which startup
 * code registers through the Set… methods, and hands them out through read-only properties.
 * SetMainWindow also fills five diagonal gradient brushes once. GetLinearBrushesByIndex and
 * GetReportsLinearBrushesByIndex pick one of those brushes from an index or from the grid or
 * report settings, and UpdateBorderBackground paints a border with the result. Busy-indicator and
 * toast requests first pass flags on AppDataContext.MainViewModel (firmware upgrade,
 * import/export, software update). They are then queued onto the UI thread through
 * AppDataContext.BeginInvoke when they come from another thread. Every getter returns null until
 * its setter has run, so registration must come before the methods that use the control.
 */
using Parago.Windows;
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using System.Windows.Media;
using DraveLio.UIs.Interfaces.NotificationUI.ToastNotification;
using Telerik.WinControls.UI;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.UIControls;
using System.Windows.Threading;
using System.Windows.Interop;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using MessageBox = System.Windows.MessageBox;
using DraveLio.Core.Resources;

namespace DraveLio.UIs.Interfaces
{
    /// <summary>
    /// State lives in static fields, so every caller in the process shares one set of control
    /// references, brushes and toast settings.
    /// </summary>
    public class AppViewsService
    {
        #region fields

        /// <summary>
        /// Written by SetMainWindow and read through MainWindow. ShowDraveLio, HideDraveLio and the
        /// progress-dialog placement dereference it, so they throw a NullReferenceException if it
        /// is still unset.
        /// </summary>
        private static System.Windows.Window m_Windows;
        private static System.Windows.Controls.TreeView m_TreeView;
        private static System.Windows.Controls.UserControl m_RibbonBar;
        private static System.Windows.Controls.UserControl m_ProjectMainContentUI;
        private static System.Windows.Controls.TabControl m_TabControlMainUI;
        private static System.Windows.Controls.Border m_BorderGridMeasurementDataGridUI;
        private static System.Windows.Controls.Border m_BorderChargeAddActions;
        /// <summary>
        /// Typed as FrameworkElement, so any element can be registered as the lines-chart tab, not
        /// only a tab item.
        /// </summary>
        private static System.Windows.FrameworkElement m_TabItemTelerikLinesChart;

        /// <summary>
        /// Null until SetBrarerixIndicator runs. OnExecuteEnableBusyIndication checks for null; the
        /// disable path does not check.
        /// </summary>
        private static RadBusyIndicator m_RadBusyIndicator;

        /// <summary>
        /// Filled lazily by the ViewModelToastNotification property, which copies
        /// ViewModelToastNotification.Instance on first access.
        /// </summary>
        private static ViewModelToastNotification m_notificationViewModel;
        /// <summary>
        /// The five brushes exist from type initialization but have no gradient stops until
        /// SetMainWindow calls InitializeLinearBrushes. Index 0 maps to First (multi-colour), 1 to
        /// Second (steel), 2 to Third (brown), 3 to Fourth (green) and 4 to Fifth (violet) in both
        /// brush pickers.
        /// </summary>
        private static LinearGradientBrush linearGradientBrushesFirst=new LinearGradientBrush();
        private static LinearGradientBrush linearGradientBrushesSecond=new LinearGradientBrush();
        private static LinearGradientBrush linearGradientBrushesThird=new LinearGradientBrush();
        private static LinearGradientBrush linearGradientBrushesFourth=new LinearGradientBrush();
        private static LinearGradientBrush linearGradientBrushesFifth=new LinearGradientBrush();
        /// <summary>
        /// Set only by SetRibbonApplicationMenu. DisplayRibbonApplicationMenu dereferences it
        /// without a null check.
        /// </summary>
        private static Menu _ribbonApplicationMenu;
        /// <summary>
        /// Starts at EAction.AppStarted. The LastAction property reads and writes it with no
        /// checks, so its meaning comes entirely from callers.
        /// </summary>
        private static EAction m_LastAction = EAction.AppStarted;
        #endregion

        #region new impl 23
        #region New Impl 04

        /// <summary>
        /// No null check, so passing null clears the stored menu.
        /// </summary>
        public static void SetRibbonApplicationMenu(Menu ribbonApplicationMenu)
        {
            _ribbonApplicationMenu = ribbonApplicationMenu;
        }

        #endregion

        #region

        /// <summary>
        /// Requires SetMainWindow to have run, because MainWindow is dereferenced directly.
        /// </summary>
        public static void ShowDraveLio()
        {
            MainWindow.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Hidden only removes the window from view; it stays open and keeps its state, so
        /// ShowDraveLio can bring it back.
        /// </summary>
        public static void HideDraveLio()
        {
            MainWindow.Visibility = Visibility.Hidden;
        }


        #endregion

        #region Execute Serialize App With respective Settings

        /// <summary>
        /// Turns on the busy state, awaits serialization of the current app, and turns the busy
        /// state off again. A serialization failure is logged and swallowed, so the awaiting caller
        /// always sees normal completion.
        /// </summary>
        public static async Task ExecuteSerializeAppWithMetaDataAsync()
        {
            AppDataContext.MainViewModel.EnableRadProgressBusy();

            try
            {
                // Because this is awaited, the code after it runs as a continuation once
                // serialization finishes, not before.
                await AppDataContext.MainViewModel.SerializeCurrentBrarerixAppAsync();
            }
            catch (Exception ex)
            {
                // Logged instead of rethrown, so the busy state below is still cleared after a
                // failure.
                AppDataContext.BrarerixApp.Logbook.LogEntry("OnClosingReportWindow", ex);
            }

            // Placed after the try/catch so the busy state ends in both the success case and the
            // logged-failure case.
            AppDataContext.MainViewModel.DisableRadProgressBusy();
        }


        #endregion

        #endregion

        #region BorderMeasurementColorHeat

        /// <summary>
        /// A null border is ignored. Passing -1 makes GetLinearBrushesByIndex choose the brush from
        /// the current settings.
        /// </summary>
        public static void UpdateBorderBackground(System.Windows.Controls.Border borderMeasurementColorHeat)
        {
            if (borderMeasurementColorHeat != null)
                borderMeasurementColorHeat.Background = GetLinearBrushesByIndex(-1);
        }

        #endregion

        /// <summary>
        /// Must run before any brush is used, because this is the only place
        /// InitializeLinearBrushes is called; until then the brushes have no stops.
        /// </summary>
        public static void SetMainWindow(System.Windows.Window window)
        {
            m_Windows = window;

            InitializeLinearBrushes();
        }

        /// <summary>
        /// The order of these calls doesn't matter, because each one fills a different brush.
        /// </summary>
        private static void InitializeLinearBrushes()
        {
            InitializeMultiGradientColorsSelection01();
            InitializeGradientsColors();
            InitializeGradientsBrownColors();
            InitializeGradientColorsGreen();
            InitializeGradientColorsViolet();
        }

        // Steel
        private static void InitializeGradientsColors()
        {
            // In the default relative mapping, (0,0) to (1,1) runs the gradient diagonally from
            // the top-left corner to the bottom-right corner of the painted area.
            linearGradientBrushesSecond.StartPoint = new System.Windows.Point(0, 0);
            linearGradientBrushesSecond.EndPoint = new System.Windows.Point(1, 1);

            // With indices 0 through 16 over a divisor of 16, the brush gets 17 evenly spaced
            // stops, each 0.0625 apart. For example, index 4 gives offset 4/16 = 0.25.
            int divVal = 16;

            // 237,243,248
            linearGradientBrushesSecond.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(237, 243, 248), GetOffSet(0, divVal)));
            // 218,231,241
            linearGradientBrushesSecond.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(218, 231, 241), GetOffSet(1, divVal)));
            // 200 219 234
            linearGradientBrushesSecond.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(200, 219, 234), GetOffSet(2, divVal)));

            // 181 207 227
            linearGradientBrushesSecond.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(181, 207, 227), GetOffSet(3, divVal)));

            // 163 195 220
            linearGradientBrushesSecond.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(163, 195, 220), GetOffSet(4, divVal)));
            // The steel stops continue to darken step by step. Index 5 lands at 5/16 = 0.3125.
            linearGradientBrushesSecond.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(144, 183, 213), GetOffSet(5, divVal)));

            linearGradientBrushesSecond.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(126, 171, 206), GetOffSet(6, divVal)));

            linearGradientBrushesSecond.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(107, 159, 199), GetOffSet(7, divVal)));

            linearGradientBrushesSecond.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(89, 147, 192), GetOffSet(8, divVal)));
            // Index 9 sits at 9/16 = 0.5625. From here the blue ramp keeps falling toward the
            // darkest stop.
            linearGradientBrushesSecond.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(70, 135, 185), GetOffSet(9, divVal)));

            linearGradientBrushesSecond.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(63, 122, 166), GetOffSet(10, divVal)));

            linearGradientBrushesSecond.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(56, 108, 148), GetOffSet(11, divVal)));

            linearGradientBrushesSecond.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(49, 95, 129), GetOffSet(12, divVal)));
            linearGradientBrushesSecond.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(42, 81, 111), GetOffSet(13, divVal)));

            linearGradientBrushesSecond.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(35, 68, 92), GetOffSet(14, divVal)));

            linearGradientBrushesSecond.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(28, 55, 74), GetOffSet(15, divVal)));

            // Index 16 gives 16/16 = 1.0, so the darkest colour sits exactly at the bottom-right
            // corner.
            linearGradientBrushesSecond.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(21, 41, 55), GetOffSet(16, divVal)));
        }

        //Brown
        private static void InitializeGradientsBrownColors()
        {
            // Same diagonal direction as the steel brush, so all of the ramp brushes line up the
            // same way.
            linearGradientBrushesThird.StartPoint = new System.Windows.Point(0, 0);
            linearGradientBrushesThird.EndPoint = new System.Windows.Point(1, 1);

            // Same 17-stop layout as the steel brush: offsets run from 0/16 to 16/16.
            int divVal = 16;

            //255,242,230
            linearGradientBrushesThird.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 242, 230), GetOffSet(0, divVal)));
            // 255,229,204
            linearGradientBrushesThird.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 229, 204), GetOffSet(1, divVal)));
            //255 215 179
            linearGradientBrushesThird.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 215, 179), GetOffSet(2, divVal)));

            //255 201 153
            linearGradientBrushesThird.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 201, 153), GetOffSet(3, divVal)));
            // 255 187 128
            linearGradientBrushesThird.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 187, 128), GetOffSet(4, divVal)));

            // 255 173 102
            linearGradientBrushesThird.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 173, 102), GetOffSet(5, divVal)));
            // 255 160 77
            linearGradientBrushesThird.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 160, 77), GetOffSet(6, divVal)));
            //255 146 51
            linearGradientBrushesThird.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 146, 51), GetOffSet(7, divVal)));
            // 255 133 26
            linearGradientBrushesThird.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 133, 26), GetOffSet(8, divVal)));
            // The pure orange stop (255,119,0) sits at 9/16 = 0.5625. After it, the red and green
            // channels fall together toward dark brown.
            linearGradientBrushesThird.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 119, 0), GetOffSet(9, divVal)));

            //230 107 0
            linearGradientBrushesThird.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(230, 107, 0), GetOffSet(10, divVal)));

            // 204 95 0
            linearGradientBrushesThird.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(204, 95, 0), GetOffSet(11, divVal)));

            //179 80 0
            linearGradientBrushesThird.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(179, 80, 0), GetOffSet(12, divVal)));
            // 153 71 0
            linearGradientBrushesThird.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(153, 71, 0), GetOffSet(13, divVal)));

            // Offset 14/16 = 0.875.
            linearGradientBrushesThird.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(128, 60, 0), GetOffSet(14, divVal)));

            //102 48 0
            linearGradientBrushesThird.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(102, 48, 0), GetOffSet(15, divVal)));

            // 77 36 0
            linearGradientBrushesThird.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(77, 36, 0), GetOffSet(16, divVal)));
        }

        /// <summary>
        /// Green ramp with the same geometry and spacing as the steel and brown brushes. It runs
        /// from pale green through pure green (0,255,0) at 9/16 down to dark green at 1.0.
        /// </summary>
        private static void InitializeGradientColorsGreen()
        {
            linearGradientBrushesFourth.StartPoint = new System.Windows.Point(0, 0);
            linearGradientBrushesFourth.EndPoint = new System.Windows.Point(1, 1);

            // The divisor 16 matches the highest index used below, so the last stop lands exactly
            // on 1.0.
            int divVal = 16;

            // 230 255 230
            linearGradientBrushesFourth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(230, 255, 230), GetOffSet(0, divVal)));
            //204 255 204
            linearGradientBrushesFourth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(204, 255, 204), GetOffSet(1, divVal)));
            //179 255 179
            linearGradientBrushesFourth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(179, 255, 179), GetOffSet(2, divVal)));

            // 153 255 153
            linearGradientBrushesFourth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(153, 255, 153), GetOffSet(3, divVal)));

            // 128 255 128
            linearGradientBrushesFourth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(128, 255, 128), GetOffSet(4, divVal)));
            // 102 255 102
            linearGradientBrushesFourth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(102, 255, 102), GetOffSet(5, divVal)));

            //77 255 77
            linearGradientBrushesFourth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(77, 255, 77), GetOffSet(6, divVal)));

            // 51 255 51
            linearGradientBrushesFourth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(51, 255, 51), GetOffSet(7, divVal)));
            //26 255 26
            linearGradientBrushesFourth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(26, 255, 26), GetOffSet(8, divVal)));

            // 0 255 0
            linearGradientBrushesFourth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(0, 255, 0), GetOffSet(9, divVal)));

            //0 230 0
            linearGradientBrushesFourth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(0, 230, 0), GetOffSet(10, divVal)));
            // 0 204 0
            linearGradientBrushesFourth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(0, 204, 0), GetOffSet(11, divVal)));

            //0 179 0
            linearGradientBrushesFourth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(0, 179, 0), GetOffSet(12, divVal)));
            //0 153 0
            linearGradientBrushesFourth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(0, 153, 0), GetOffSet(13, divVal)));

            // 0 128 0
            linearGradientBrushesFourth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(0, 128, 0), GetOffSet(14, divVal)));

            // 0 102 0
            linearGradientBrushesFourth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(0, 102, 0), GetOffSet(15, divVal)));

            // 0 77 0
            linearGradientBrushesFourth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(0, 77, 0), GetOffSet(16, divVal)));
        }

        /// <summary>
        /// Violet ramp with the same geometry. It runs from pale pink-violet through pure magenta
        /// (255,0,255) at 9/16 to dark violet at 1.0.
        /// </summary>
        private static void InitializeGradientColorsViolet()
        {
            linearGradientBrushesFifth.StartPoint = new System.Windows.Point(0, 0);
            linearGradientBrushesFifth.EndPoint = new System.Windows.Point(1, 1);

            // Same 17 stops at sixteenths as the other ramp brushes.
            int divVal = 16;

            // 255 230 255
            linearGradientBrushesFifth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 230, 255), GetOffSet(0, divVal)));
            //255 204 255
            linearGradientBrushesFifth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 204, 255), GetOffSet(1, divVal)));
            //255 179 255
            linearGradientBrushesFifth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 179, 255), GetOffSet(2, divVal)));

            //255 153 255
            linearGradientBrushesFifth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 153, 255), GetOffSet(3, divVal)));
            // 255 128 255
            linearGradientBrushesFifth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 128, 255), GetOffSet(4, divVal)));
            // 255 102 255
            linearGradientBrushesFifth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 102, 255), GetOffSet(5, divVal)));
            // 255 77 255

            linearGradientBrushesFifth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 77, 255), GetOffSet(6, divVal)));
            //255 51 255

            linearGradientBrushesFifth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 51, 255), GetOffSet(7, divVal)));
            // 255 26 255
            linearGradientBrushesFifth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 26, 255), GetOffSet(8, divVal)));

            //255 0 255
            linearGradientBrushesFifth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 0, 255), GetOffSet(9, divVal)));

            // 230 0 230
            linearGradientBrushesFifth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(230, 0, 230), GetOffSet(10, divVal)));
            //204 0 204
            linearGradientBrushesFifth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(204, 0, 204), GetOffSet(11, divVal)));
            // 179 0 179
            linearGradientBrushesFifth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(179, 0, 179), GetOffSet(12, divVal)));

            // 153 0 153
            linearGradientBrushesFifth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(153, 0, 153), GetOffSet(13, divVal)));

            // 128 0 128
            linearGradientBrushesFifth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(128, 0, 128), GetOffSet(14, divVal)));
            //102 0 102
            linearGradientBrushesFifth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(102, 0, 102), GetOffSet(15, divVal)));
            //77 0 77
            linearGradientBrushesFifth.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(77, 0, 77), GetOffSet(16, divVal)));
        }

        /// <summary>
        /// Returns v1 divided by v2 as a fraction for a gradient-stop offset. For example,
        /// GetOffSet(3, 16) returns 0.1875.
        /// </summary>
        private static double GetOffSet(double v1, int v2)
        {
            // v1 is a double, so v2 is promoted and the division doesn't truncate; int/int would
            // turn 3/16 into 0. A divisor of 0 gives Infinity, or NaN for 0/0, instead of an
            // exception.
            double divResult = (double)(v1 / v2);
            return divResult;
        }

        /// <summary>
        /// Unlike the 17-stop ramps, this brush has five hand-placed stops at quarters: grey,
        /// lavender, green, yellow and red. It is also what both pickers return for unknown
        /// indices.
        /// </summary>
        private static void InitializeMultiGradientColorsSelection01()
        {
            linearGradientBrushesFirst.StartPoint = new System.Windows.Point(0, 0);
            linearGradientBrushesFirst.EndPoint = new System.Windows.Point(1, 1);
            linearGradientBrushesFirst.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(224, 224, 224), 0.0));
            linearGradientBrushesFirst.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(179, 179, 255), 0.25));
            linearGradientBrushesFirst.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(0, 255, 0), 0.5));
            linearGradientBrushesFirst.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 255, 0), 0.75));
            linearGradientBrushesFirst.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Color.FromRgb(255, 0, 0), 1.0));
        }

        /// <summary>
        /// Goes straight to ViewModelToastNotification.Instance rather than through the cached
        /// property below.
        /// </summary>
        public static void CloseAllToastNotifications()
        {
            ViewModelToastNotification.Instance.CloseAllOpeningToastNotifications();
        }

        /// <summary>
        /// Read back through TreeViewProjectsUI.
        /// </summary>
        public static void SetProjectsTreeView(System.Windows.Controls.TreeView treeview)
        {
            m_TreeView = treeview;
        }

        /// <summary>
        /// Stored in the BorderProjectsUI auto-property, whose private setter makes this method the
        /// only writer.
        /// </summary>
        public static void SetProjectsViewGroupBox(System.Windows.Controls.Border groupbox)
        {
            BorderProjectsUI = groupbox;
        }


        /// <summary>
        /// The private setter leaves SetChargeBorderAddActions as the only way to change this
        /// value.
        /// </summary>
        public static Border BorderChargeAddActions
        {
            get { return m_BorderChargeAddActions; }
            private set { m_BorderChargeAddActions = value; }
        }


        public static void SetChargeBorderAddActions(Border borderAddCharge)
        {
            BorderChargeAddActions = borderAddCharge;
        }

        /// <summary>
        /// Read back through TabItemTelerikLinesChart.
        /// </summary>
        public static void SetTabItemTelerikLinesChart(FrameworkElement userControl)
        {
            m_TabItemTelerikLinesChart = userControl;
        }

        /// <summary>
        /// Registering null makes later enable calls return early without showing anything.
        /// </summary>
        public static void SetBrarerixIndicator(RadBusyIndicator indicator)
        {
            RadBusyIndicator = indicator;
        }

        public static void SetRibbonBar(UserControl ribbonBar)
        {
            m_RibbonBar = ribbonBar;
        }

        public static void SetProjectMainContentUI(UserControl projectmainContentUI)
        {
            m_ProjectMainContentUI = projectmainContentUI;
        }

        /// <summary>
        /// Read back through the get-only TabControlMainUI property, which ClearTabControlTabItems
        /// relies on.
        /// </summary>
        public static void SetTabControlMainUI(TabControl tabcontrolMainUI)
        {
            m_TabControlMainUI = tabcontrolMainUI;
        }


        /// <summary>
        /// Unlike most control references here, this one has a public setter and no matching Set…
        /// method.
        /// </summary>
        public static Border BorderGridMeasurementDataGridUI
        {
            get { return m_BorderGridMeasurementDataGridUI; }
            set { m_BorderGridMeasurementDataGridUI = value; }
        }

        /// <summary>
        /// Returns early when there is no main view model, or while an import/export or a firmware
        /// upgrade runs. UpdateRadBusyIndicator later applies its own, separate checks.
        /// </summary>
        public static void EnableRadBusyIndicator(bool isBusyIndertiminate = true, string content = null)
        {
            if (AppDataContext.MainViewModel == null)
            {
                return;
            }
            if (AppDataContext.MainViewModel.IsImportOrExportTaskStarted || AppDataContext.MainViewModel.IsFirmwareUpgradeCurrentlyRunning)
            {
                return;
            }

            OnExecuteEnableBusyIndication(isBusyIndertiminate, content);
        }

        /// <summary>
        /// Skips the import/export check that EnableRadBusyIndicator makes. UpdateRadBusyIndicator
        /// still refuses when the view model is missing, a software update has started, or a
        /// firmware upgrade is running.
        /// </summary>
        public static void DisplayRadBusyIndicator(bool isBusyIndertiminate = true, string content = null)
        {
            OnExecuteEnableBusyIndication(isBusyIndertiminate, content);
        }

        /// <summary>
        /// If no indicator has been registered through SetBrarerixIndicator, this is a no-op.
        /// </summary>
        private static void OnExecuteEnableBusyIndication(bool isBusyIndertiminate, string content)
        {
            if (RadBusyIndicator == null)
            {
                return;
            }
            try
            {
                // From a non-UI thread the update is queued with BeginInvoke, so the indicator may
                // not be busy yet when this method returns.
                if (AppDataContext.IsThreadNotInMainWindowsThread())
                {
                    AppDataContext.BeginInvoke(new Action(()
                        => UpdateRadBusyIndicator(isBusyIndertiminate, content)));
                }
                else
                {
                    UpdateRadBusyIndicator(isBusyIndertiminate, content);
                }
            }
            catch (Exception exOnExecuteEnableBusyIndication13)
            {
                // Only exceptions from the check, the queuing, or the direct call land here. An
                // exception inside the queued action is raised later on the dispatcher.
                AppDataContext.LogBook.LogEntry("OnExecuteEnableBusyIndication()", exOnExecuteEnableBusyIndication13);
            }
        }


        /// <summary>
        /// Centres MainProgressDialog in a screen's working area, then shows it indeterminate and
        /// owned by the main window. For example, a 1920×1040 working area at Left 0 with a 400×150
        /// dialog gives Left (1920−400)/2 = 760 and Top (1040−150)/2 = 445.
        /// </summary>
        private static void OnExecuteDisplayWindowProgressBar()
        {
            var theScreens = System.Windows.Forms.Screen.AllScreens;

            WpfScreen theScreenWithThisWindow=  WpfScreen.GetScreenFrom(MainWindow);

            double primaryScreenWidth = theScreens[0].WorkingArea.Width;
            double primaryScreenHeight = theScreens[0].WorkingArea.Height;

            double windowWidth = MainWindow.ActualWidth;
            double windowHeight = MainWindow.ActualHeight;


            System.Drawing.Rectangle primaryScreenBounds = theScreens[0].WorkingArea;

            // The primary screen uses AllScreens[0]. Any other screen uses the working area of
            // AllScreens[1], which throws if only one screen is attached.
            if (theScreenWithThisWindow.IsPrimary)
            {
                MainProgressDialog.Left = (primaryScreenBounds.Width - MainProgressDialog.Width) / 2 + primaryScreenBounds.Left;
                MainProgressDialog.Top = (primaryScreenBounds.Height - MainProgressDialog.Height) / 2 + primaryScreenBounds.Top;
            }
            else
            {
                primaryScreenBounds = theScreens[1].WorkingArea;

                MainProgressDialog.Left = (primaryScreenBounds.Width - MainProgressDialog.Width) / 2 + primaryScreenBounds.Left;
                MainProgressDialog.Top = (primaryScreenBounds.Height - MainProgressDialog.Height) / 2 + primaryScreenBounds.Top;
            }


            MainProgressDialog.ProgressBar.IsIndeterminate = true;
            MainProgressDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            MainProgressDialog.WindowState = WindowState.Normal;
            MainProgressDialog.Visibility = Visibility.Visible;
            // Owner is set before Show, so the dialog stays in front of the main window and is
            // minimized along with it.
            MainProgressDialog.Owner = MainWindow;
            MainProgressDialog.Show();
        }

        /// <summary>
        /// Created once on first use of the class and reused by every call to
        /// OnExecuteDisplayWindowProgressBar.
        /// </summary>
        public static Parago.Windows.ProgressDialog MainProgressDialog = new ProgressDialog(null);

        /// <summary>
        /// An instance method on an otherwise static-only class. It uses Bounds, the full monitor
        /// area including the taskbar, unlike the WorkingArea used above. An index at or beyond the
        /// screen count throws IndexOutOfRangeException.
        /// </summary>
        private void ShowOnMonitor(int monitor, Window window)
        {
            var screens = System.Windows.Forms.Screen.AllScreens;
            // This will set the startup location to the upper
            // left corner of the window being on the specified monitor.
            window.WindowStyle = WindowStyle.None;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.Left = screens[monitor].Bounds.Left;
            window.Top = screens[monitor].Bounds.Top;
            window.Show();
        }

        /// <summary>
        /// The setter is private, so the indicator can only be replaced through
        /// SetBrarerixIndicator.
        /// </summary>
        public static RadBusyIndicator RadBusyIndicator
        {
            get => m_RadBusyIndicator;
            private set => m_RadBusyIndicator = value;
        }

        /// <summary>
        /// Runs on the UI thread, possibly later than the request was made, so it checks the
        /// view-model flags again at run time. Null or empty content keeps the previous busy text
        /// on both the view model and the indicator.
        /// </summary>
        private static void UpdateRadBusyIndicator(bool isBusyIndertiminate, string content)
        {
            if (AppDataContext.MainViewModel == null)
            {// to avoid app crash
                return;
            }
            if (AppDataContext.IsDraveLioProSoftwareUpdateStarted || AppDataContext.MainViewModel.IsFirmwareUpgradeCurrentlyRunning)
            {
                return;
            }

            if (!string.IsNullOrEmpty(content))
            {
                // Writes the same text to the view model as to the indicator below, so both show
                // the new message.
                AppDataContext.MainViewModel.RadBusyContent = content;
            }

            AppDataContext.MainViewModel.IsRadBusyIndeterminate = isBusyIndertiminate;

            // Made visible on every call, not only when content is given.
            RadBusyIndicator.Visibility = Visibility.Visible;

            if (!string.IsNullOrEmpty(content))
            {
                RadBusyIndicator.Visibility = Visibility.Visible;

                RadBusyIndicator.BusyContent = content;
            }

            RadBusyIndicator.IsIndeterminate = isBusyIndertiminate;
            // IsBusy is set last, after text and mode, so the overlay appears with its final
            // settings.
            RadBusyIndicator.IsBusy = true;
        }

        public static void DisableRadBusyIndicator()
        {
            OnExecuteDisableBusyIndication();
        }

        /// <summary>
        /// Leaves the indicator busy while a software update or firmware upgrade runs, or while the
        /// view model reports a visible progress bar.
        /// </summary>
        private static void OnExecuteDisableBusyIndication()
        {
            try
            {
                if (AppDataContext.MainViewModel == null)
                {// to avoid crash
                    return;
                }
                if (AppDataContext.IsDraveLioProSoftwareUpdateStarted || AppDataContext.MainViewModel.IsFirmwareUpgradeCurrentlyRunning)
                {
                    return;
                }

                if (AppDataContext.MainViewModel.IsProgressBarVisible)//To immedaitely clear after some ADB UPoad process end
                {
                    return;
                }
                // Cleared at once on the calling thread, while IsBusy=false may be queued and
                // applied later.
                AppDataContext.MainViewModel.IsRadBusyIndeterminate = false;

                if (AppDataContext.IsThreadNotInMainWindowsThread())
                {
                    // The lambda reads RadBusyIndicator only when it runs on the dispatcher.
                    AppDataContext.BeginInvoke(new Action(()
                        => RadBusyIndicator.IsBusy = false));
                }
                else
                {
                    RadBusyIndicator.IsBusy = false;
                }

                if (AppDataContext.MainViewModel != null)
                {
		    // Resets the busy text to the default resource string, so a later enable call without
		    // content shows that default rather than the last message.
		    AppDataContext.MainViewModel.RadBusyContent = Resources.TextRadBusyIndicatorWerdenGeladen;
                }
            }
            catch (Exception exOnExecuteDisableBusyIndication1123)
            {
                AppDataContext.LogBook.LogEntry("OnExecuteDisableBusyIndication(ere234)", exOnExecuteDisableBusyIndication1123);
            }
        }

        /// <summary>
        /// Written only by SetTelerikMeasurementDataGridView.
        /// </summary>
        public static  UserControl TelerikMeasurementDataGridView { get; private set; }

        public static void SetTelerikMeasurementDataGridView(System.Windows.Controls.UserControl telerikMeasDataGridView)
        {
            // The first non-null view wins and later calls are ignored. Passing null while it is
            // unset leaves it open for a later call.
            if (TelerikMeasurementDataGridView == null)
                TelerikMeasurementDataGridView = telerikMeasDataGridView;
        }

        public static void DisplayRibbonApplicationMenu()
        {
            // Requires SetRibbonApplicationMenu to have run first.
            RibbonApplicationMenu.Visibility = Visibility.Visible;
        }


        /// <summary>
        /// This and the getters that follow read the fields above and return null until their Set…
        /// method has run.
        /// </summary>
        public static TabControl TabControlMainUI
        {
            get { return m_TabControlMainUI; }
        }

        public static UserControl ProjectMainContentUI
        {
            get { return m_ProjectMainContentUI; }
        }

        public static Window MainWindow
        {
            get { return m_Windows; }
        }


        public static Border BorderProjectsUI { get; private set; }

        public static TreeView TreeViewProjectsUI
        {
            get { return m_TreeView; }
        }

        public static UserControl RibbonBarUI
        {
            get { return m_RibbonBar; }
        }

        public static FrameworkElement TabItemTelerikLinesChart
        {
            get { return m_TabItemTelerikLinesChart; }
        }

        /// <summary>
        /// A null control is ignored. Otherwise IsEnabled is set directly, and in WPF that also
        /// affects the control's children.
        /// </summary>
        public static void SetControlEnableOrDisable(System.Windows.Controls.Control userControl, bool isEnable)
        {
            if (userControl != null)
                userControl.IsEnabled = isEnable;
        }

        /// <summary>
        /// Runs the spin-wait below as a task started with Task.Factory.StartNew. The returned task
        /// finishes once the duration has passed, and it occupies a thread for the whole wait.
        /// </summary>
        public static Task DelayTimerMilliSecondsAsync(int duration)
        {
            return Task.Factory.StartNew(() => DelayTimerMilliSecond(duration));
        }

        /// <summary>
        /// Loops on DateTime.Now until the elapsed time reaches duration, blocking the calling
        /// thread the whole time. For duration 200 it spins for about 200 ms; zero or a negative
        /// value returns at once.
        /// </summary>
        public static void DelayTimerMilliSecond(int duration)
        {
            var dt = DateTime.Now;
            while ((DateTime.Now - dt).TotalMilliseconds < duration)
            {
                //do nothing
            }
        }

        public static ViewModelToastNotification ViewModelToastNotification
        {
            get
            {
                // After the first access this returns the cached reference, even if Instance later
                // points to a different object.
                if (m_notificationViewModel == null)
                {
                    m_notificationViewModel = ViewModelToastNotification.Instance;
                }

                return m_notificationViewModel;
            }
        }

        /// <summary>
        /// These getters expose the shared, mutable brushes. Changing one alters every element
        /// painted with it.
        /// </summary>
        public static LinearGradientBrush LinearGradientBrushesFirst
        {
            get => linearGradientBrushesFirst;
        }

        public static LinearGradientBrush LinearGradientBrushesSecond
        {
            get => linearGradientBrushesSecond;
        }

        public static LinearGradientBrush LinearGradientBrushesThird
        {
            get => linearGradientBrushesThird;
        }

        public static LinearGradientBrush LinearGradientBrushesFourth
        {
            get => linearGradientBrushesFourth;
        }

        public static LinearGradientBrush LinearGradientBrushesFifth
        {
            get => linearGradientBrushesFifth;
        }

        public static EAction LastAction
        {
            get { return m_LastAction; }
            set { m_LastAction = value; }
        }

        /// <summary>
        /// A plain auto-property with no logic.
        /// </summary>
        public static FrameworkElement RasterMessungZwischenAblage { get; set; }

        public static RadChartView RadChartViewLineChart { get; set; }

        public static Menu RibbonApplicationMenu
        {
            get => _ribbonApplicationMenu;
        }

        #region Current View Obj

        /// <summary>
        /// Set and read by outside code; nothing here assigns it.
        /// </summary>
        public static DraveLio.Interfaces.V1.UIControls.IWindowsExternalDisplayChartService ExternalChartWindow
        {
            get;  set;
        }

        public static Window OwnerWindowXYAxisSettings { get; set; }

        #endregion

        #region BrushesBindding

        /// <summary>
        /// The index argument is used only when the report view mode is neither Grid nor Report;
        /// those two modes replace it with their stored colour index. For example, index 2 in
        /// Report mode with a report setting of 4 returns the Fifth brush.
        /// </summary>
        public static LinearGradientBrush GetLinearBrushesByIndex(int index=-1)
        {
            int selectedItemIndex = index;

            if (selectedItemIndex < 0)
            {
                // Applies only to a negative index, which is the default; the Grid and Report
                // branches below can still overwrite it.
                selectedItemIndex = AppDataContext.BrarerixApp.AppAxisGlobalSettings.RasterMessungIndexSelectedColor;
            }

            if(AppDataContext.BrarerixApp.GridReportViewMode== EReportViewMode.Grid)
            {

                selectedItemIndex = AppDataContext.BrarerixApp.AppAxisGlobalSettings.RasterMessungIndexSelectedColor;
                
            }else if(AppDataContext.BrarerixApp.GridReportViewMode == EReportViewMode.Report)
            {
                selectedItemIndex = AppDataContext.BrarerixApp.AppAxisGlobalSettings.ReportRasterSettings.RasterMessungIndexSelectedColor;
            }
            else
            {
                //Default grid is assumed
            }



            // Indices outside 0–4, such as 7, fall back to the First brush, the same as index 0.
            switch (selectedItemIndex)
            {
                case 0:
                    return LinearGradientBrushesFirst;
                case 1:
                    return LinearGradientBrushesSecond;
                case 2:
                    return LinearGradientBrushesThird;
                case 3:
                    return LinearGradientBrushesFourth;
                case 4:
                    return LinearGradientBrushesFifth;
                default:
                    return LinearGradientBrushesFirst;
            }
        }

        /// <summary>
        /// Unlike GetLinearBrushesByIndex, a non-negative index is always honoured here. Only -1 or
        /// another negative value reads the report colour setting; index 1 returns the Second brush
        /// whatever the settings say.
        /// </summary>
        public static LinearGradientBrush GetReportsLinearBrushesByIndex(int index = -1)
        {
            int selectedItemIndex = index;

            if (selectedItemIndex < 0)
            {
                selectedItemIndex = AppDataContext.BrarerixApp.AppAxisGlobalSettings.ReportRasterSettings.RasterMessungIndexSelectedColor;
            }

            switch (selectedItemIndex)
            {
                case 0:
                    return LinearGradientBrushesFirst;
                case 1:
                    return LinearGradientBrushesSecond;
                case 2:
                    return LinearGradientBrushesThird;
                case 3:
                    return LinearGradientBrushesFourth;
                case 4:
                    return LinearGradientBrushesFifth;
                default:
                    return LinearGradientBrushesFirst;
            }
        }

        #endregion


        #region Clear Toast Notification

        public static void RemoveAllNotification()
        {
            // If the view model or its command is null, nothing happens. Otherwise the command
            // runs with a null parameter.
            ViewModelToastNotification?.RemoveAllToastCommand?.Execute(null);
        }

        #endregion

        #region Clear TabControl

        /// <summary>
        /// Does nothing while a firmware upgrade runs. It reads MainViewModel without a null check,
        /// before the try block.
        /// </summary>
        public static void ClearTabControlTabItems()
        {
            if (AppDataContext.MainViewModel.IsFirmwareUpgradeCurrentlyRunning)
            {
                return;
            }
            try
            {
                // Items are cleared before SelectedItem is reset. Any exception, such as an
                // unregistered TabControl, is logged and not rethrown.
                TabControlMainUI.Items.Clear();
                TabControlMainUI.SelectedItem = null;
            }
            catch (Exception ecException090)
            {
                AppDataContext.LogBook.LogEntry("ClearTabControlTabItems()", ecException090);
            }

        }

        #endregion

        #region Toast Notifications

        /// <summary>
        /// Calls with four arguments bind to the overload below, which has no optional parameter
        /// left unfilled. This overload is reached only when ignoreCondition is passed. When
        /// ignoreCondition is true, the view-model and firmware checks are skipped and exceptions
        /// are not caught here.
        /// </summary>
        public static void OpenAndShowSystemNotifyIconOnUsbConnection(string messageId,string message, string title, int duration = 5000, bool ignoreCondition = true)
        {
            if (ignoreCondition)
            {
                OnOpenNotification(messageId,message, title, duration);
            }
            else
            {
                OpenAndShowSystemNotifyIconOnUsbConnectionHelperFcn(messageId,message, title, duration);
            }
        }

        /// <summary>
        /// Wraps the checked path in a try/catch. Exceptions from a notification queued to the UI
        /// thread occur later and are not caught here.
        /// </summary>
        public static void OpenAndShowSystemNotifyIconOnUsbConnection(string messageId, string message, string title, int duration = 5000)
        {
            try
            {
                OpenAndShowSystemNotifyIconOnUsbConnectionHelperFcn(messageId, message, title, duration);
            }
            catch (Exception exOpenAndShowSystemNotifyIcon492)
            {
                AppDataContext.LogBook.LogEntry("open_toast_notification(20005QA)", exOpenAndShowSystemNotifyIcon492);
            }
        }
        //20001
        private static void OpenAndShowSystemNotifyIconOnUsbConnectionHelperFcn(string messageId, string message, string title, int duration)
        {
            // Update program is in progress, so do not execute other components
            if (AppDataContext.MainViewModel == null)
            {/// to avoid crash during auto browse/after closing app
                // With no main view model, nothing is shown.
                return;
            }
            // While a firmware upgrade runs, the request is silently dropped.
            if (!AppDataContext.MainViewModel.IsFirmwareUpgradeCurrentlyRunning)
            {
                //20001
                OnOpenNotification(messageId,message, title, duration);
            }
        }

        // This fcn is separately created to use imported data from different UIs
        public static void OpenAndShowSystemSimpleNotifyIcon2(string messageId, string message, string title, int duration)
        {

            // Checks only the import/export flag. Neither a null view model nor a running firmware
            // upgrade is tested on this path.
            if (AppDataContext.MainViewModel.IsImportOrExportTaskStarted)
                return;
            OnOpenNotification(messageId, message, title, duration);

        }

        /// <summary>
        /// Strips backslash, slash, colon, asterisk, question mark, double quote, angle brackets,
        /// pipe and underscore. For example, "USB_Device:1" becomes "USBDevice1". A null message
        /// makes Regex.Replace throw ArgumentNullException.
        /// </summary>
        private static string RemoveSpecialCharacters(string message)
        {
            string output = message;
            System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex("[\\\\/:*?\"<>|_]");
            output = rgx.Replace(output, "");

            return output;
        }

        //20003
        public static void OpenAndShowSystemSimpleNotifyIcon(string messageId, string message, string title, int duration,System.Drawing.Bitmap bitmap=null)
        {
            // Returns quietly when the view model is missing.
            if (AppDataContext.MainViewModel == null) return;//happens during during browsing - programming is in progress

            // To avoid notification start before completing import/export
            if (AppDataContext.MainViewModel.IsImportOrExportTaskStarted)
            {
                // During import/export, IgnorePrecondition on the view model lets the toast
                // through anyway.
                if (!AppDataContext.MainViewModel.IgnorePrecondition)
                    return;
            }

            try
            {
                // The image is replaced first, so a bitmap from an earlier toast is not carried
                // into this one.
                ViewModelToastNotification.BitMapImage = bitmap?.ToBitmapSource() as System.Windows.Media.Imaging.BitmapImage;

                // Update program is in progress, so do not execute other components
                if (!AppDataContext.MainViewModel.IsFirmwareUpgradeCurrentlyRunning)
                {
                    //20003
                        OnOpenNotification(messageId, message, title, duration);
                    
                }
            }
            catch (Exception ex)
            {
                // Catches failures from the image conversion and from the direct notification
                // call. A queued call fails later, outside this handler.
                AppDataContext.LogBook.LogEntry("OpenAndShowSystemSimple(SER03)", ex);
            }
        }

        /// <summary>
        /// Same thread check as the busy indicator. Off the UI thread the toast is queued, and this
        /// returns before it appears.
        /// </summary>
        private static void OnOpenNotification(string messageId, string message, string title, int duration)
        {
            if (AppDataContext.IsThreadNotInMainWindowsThread())
            {
                AppDataContext.BeginInvoke(new Action(()
                    => OnOpenNotificationFcn(messageId, message, title, duration)));
            }
            else
            {
                OnOpenNotificationFcn(messageId, message, title, duration);
            }
        }

        /// <summary>
        /// Overwrites the shared view model's fields on every call, so each toast replaces the
        /// previous toast's category, text, title and duration before PopToastCommand runs.
        /// </summary>
        private static void OnOpenNotificationFcn(string messageId, string message,string title, int duration)
        {
            // The category is cleaned by RemoveSpecialCharacters, while message and title are
            // passed through unchanged.
            ViewModelToastNotification.MessageCategory =RemoveSpecialCharacters(messageId); 

            ViewModelToastNotification.Duration = duration;
            // AutoWidth is forced to true for every toast opened through this path.
            ViewModelToastNotification.AutoWidth = true;
            ViewModelToastNotification.Text = message;
            ViewModelToastNotification.Title = title;
            // The duration is passed both as the Duration property above and as the command
            // parameter.
            ViewModelToastNotification.PopToastCommand.Execute(duration);
        }

        #endregion
    }
}

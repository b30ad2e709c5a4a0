/*
 * Keeps static references to the WPF controls the main window is built from: the window, the
 * content border, the tab control, the ribbon menu, the busy indicator and several borders. Each
 * reference is stored once by its Set method and read by the rest of the program. Calls that
 * change the busy indicator or open a toast check the view model's flags (import/export, firmware
 * upgrade, software update). When called off the UI thread, they pass the work to
 * AppDataContext.BeginInvoke. SetMainWindow must run first, because it also builds five shared
 * gradient palettes. GetLinearBrushesByIndex and GetReportsLinearBrushesByIndex pick one of these
 * palettes by a color index held in the app settings.
 */
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.UIControls;
using DraveLio.UIs.Interfaces.NotificationUI.ToastNotification;
using DraveLio.UIs.Interfaces.Views;
using Parago.Windows;
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telerik.Windows.Controls;

namespace DraveLio.UIs.Interfaces
{

    public class AppViewStatesService
    {
        /// <summary>
        /// Stored by SetTelerikMeasurementDataGridView, which keeps the first non-null value and
        /// ignores later calls.
        /// </summary>
        public static UserControl TelerikMeasurementDataGridView { get; private set; }

        /// <summary>
        /// Backing field for MainWindow, assigned only in SetMainWindow; it stays null until then.
        /// </summary>
        private static System.Windows.Window m_Windows;
        public static System.Windows.Window MainWindow
        {
            get { return m_Windows; }
        }

        /// <summary>
        /// Border that holds the main content, stored together with the window in SetMainWindow.
        /// </summary>
        public static System.Windows.Controls.Border MainDraveLioContent { get; private set; }

        /// <summary>
        /// The five palette brushes are created empty here and get their gradient stops in
        /// InitializeLinearBrushes. The getters and GetLinearBrushesByIndex return these same
        /// instances, so a change made to one brush shows on every element that uses it.
        /// </summary>
        private static LinearGradientBrush linearGradientBrushesFirst = new LinearGradientBrush();
        private static LinearGradientBrush linearGradientBrushesSecond = new LinearGradientBrush();
        private static LinearGradientBrush linearGradientBrushesThird = new LinearGradientBrush();
        private static LinearGradientBrush linearGradientBrushesFourth = new LinearGradientBrush();
        private static LinearGradientBrush linearGradientBrushesFifth = new LinearGradientBrush();

        /// <summary>
        /// One shared progress dialog with no owner at construction;
        /// OnExecuteDisplayWindowProgressBar sets its owner, centers it and shows it.
        /// </summary>
        public static Parago.Windows.ProgressDialog MainProgressDialog = new ProgressDialog(null);

        /// <summary>
        /// Holds the controls of the main working area. Each member is null until its Set method
        /// has been called, and the tab helpers below read TabControlMainUI without checking it for
        /// null.
        /// </summary>
        public class CH17Views
        {

            public static void SetRibbonBar(System.Windows.Controls.UserControl ribbonBar)
            {
                RibbonBarUI = ribbonBar;
            }

            public static void SetProjectsTreeView(System.Windows.Controls.TreeView treeview)
            {
                TreeViewProjectsUI = treeview;
            }

            public static void SetProjectsViewGroupBox(System.Windows.Controls.Border groupbox)
            {
                BorderProjectsUI = groupbox;
            }

            public static void SetTabControlMainUI(System.Windows.Controls.TabControl tabcontrolMainUI)
            {
                TabControlMainUI = tabcontrolMainUI;
            }

            public static void SetProjectMainContentUI(System.Windows.Controls.UserControl projectmainContentUI)
            {
                ProjectCH17MainView = projectmainContentUI;
            }

            public static void SetTabItemTelerikLinesChart(System.Windows.FrameworkElement userControl)
            {
                TabItemTelerikLinesChart = userControl;
            }

            public static FrameworkElement TabItemTelerikLinesChart
            {
                get;
                private set;
            }

            public static System.Windows.Controls.UserControl ProjectCH17MainView
            {
                get;
                private set;
            }

            public static System.Windows.Controls.TabControl TabControlMainUI
            {
                get;
                private set;
            }

            public static System.Windows.Controls.Border BorderProjectsUI
            {
                get;
                private set;
            }

            public static System.Windows.Controls.UserControl RibbonBarUI
            {
                get;
                private set;
            }

            public static System.Windows.Controls.TreeView TreeViewProjectsUI
            {
                get;
                private set;
            }

            /// <summary>
            /// Removes the tabs one at a time, starting from the last index. Going backwards keeps
            /// each remaining index valid: with 3 tabs it removes index 2, then 1, then 0.
            /// </summary>
            public static void RemoveAllTabControlItems()
            {
                for (var index = TabControlMainUI.Items.Count - 1; index >= 0; index--)
                {
                    TabControlMainUI.Items.RemoveAt(index);
                }
            }

            /// <summary>
            /// Compares by reference against the tab control's items.
            /// </summary>
            public static bool ContainsTabItem(CloseableBrarerixTabItem tabItem)
            {
                return TabControlMainUI.Items.Contains(tabItem);
            }

            /// <summary>
            /// Removes the tab only if the tab control holds this instance; the caller does not
            /// have to check first.
            /// </summary>
            public static void RemoveCloseableTabItemControl(CloseableBrarerixTabItem tabItem)
            {
                if (ContainsTabItem(tabItem))
                {
                    TabControlMainUI.Items.Remove(tabItem);
                }

                TabControlMainUI.Items.Remove(tabItem);
            }
        }

        /// <summary>
        /// Stores the menu that RibbonApplicationMenu returns and DisplayRibbonApplicationMenu
        /// makes visible.
        /// </summary>
        public static void SetRibbonApplicationMenu(System.Windows.Controls.Menu ribbonApplicationMenu)
        {
            _ribbonApplicationMenu = ribbonApplicationMenu;
        }

        /// <summary>
        /// Makes the main window visible again after HideDraveLio; needs MainWindow to have been
        /// set.
        /// </summary>
        public static void ShowDraveLio()
        {
            AppViewStatesService.MainWindow.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Sets Hidden, so the window object and its state are kept and ShowDraveLio can bring it
        /// back.
        /// </summary>
        public static void HideDraveLio()
        {
            MainWindow.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Serialization runs synchronously inside the try. The awaited Task.CompletedTask is
        /// already finished, so the method completes before returning to its caller.
        /// </summary>
        public static async Task ExecuteSerializeAppWithMetaDataAsync()
        {
            AppDataContext.MainViewModel.EnableRadProgressBusy();
            try
            {
                AppDataContext.MainViewModel.SerializeCurrentBrarerixApp();
                await Task.CompletedTask;
            }
            catch (Exception exception)
            {
                // An exception is logged and not rethrown, so execution goes on to the line that
                // turns the busy state off.
                AppDataContext.BrarerixApp.Logbook.LogEntry("OnClosingReportWindow", exception);
            }

            // Outside the try, so the busy state is switched off whether serialization succeeded
            // or failed.
            AppDataContext.MainViewModel.DisableRadProgressBusy();
        }

        /// <summary>
        /// A null border is ignored. Otherwise the border gets the palette chosen by
        /// GetLinearBrushesByIndex with its default index, so the choice comes from the settings
        /// and the report view mode.
        /// </summary>
        public static void UpdateBorderBackground(System.Windows.Controls.Border borderMeasurementColorHeat)
        {
            if (borderMeasurementColorHeat != null)
            {
                borderMeasurementColorHeat.Background = GetLinearBrushesByIndex();
            }
        }

        public static void SetMainWindow(Window window, System.Windows.Controls.Border mainBorder)
        {
            // The window, content border and palettes are set up together. ShowDraveLio,
            // HideDraveLio and the progress dialog placement dereference MainWindow, so this
            // must run before them.
            m_Windows = window;

            MainDraveLioContent = mainBorder;
            // Fills the five palette brushes; until this runs they have no gradient stops.
            InitializeLinearBrushes();
        }

        /// <summary>
        /// The call order does not matter, but each method fills one fixed brush.
        /// GetLinearBrushesByIndex maps index 0 to the multi-color brush, 1 to the blue, 2 to the
        /// brown, 3 to the green and 4 to the violet brush.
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
        /// Builds 17 stops running from light blue (237,243,248) to dark blue (21,41,55). The
        /// diagonal from (0,0) to (1,1) runs the gradient from the top-left corner to the
        /// bottom-right.
        /// </summary>
        private static void InitializeGradientsColors()
        {
            linearGradientBrushesSecond.StartPoint = new Point(0, 0);
            linearGradientBrushesSecond.EndPoint = new Point(1, 1);
            // Step count: stop i sits at offset i/16, so stops 0 to 16 cover the range 0 to 1 in
            // steps of 0.0625.
            int ofMustUpperLimit = 16;
            linearGradientBrushesSecond.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(237, 243, 248),
                Offset = GetOffSet(0.0, ofMustUpperLimit)

            });

            linearGradientBrushesSecond.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(218, 231, 241),
                Offset = GetOffSet(1, ofMustUpperLimit)
            });

            linearGradientBrushesSecond.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(200, 219, 234),
                Offset = GetOffSet(2.0, ofMustUpperLimit)
            });

            linearGradientBrushesSecond.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(181, 207, 227),
                Offset = GetOffSet(3.0, ofMustUpperLimit)
            });

            linearGradientBrushesSecond.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(163, 195, 220),
                Offset = GetOffSet(4.0, ofMustUpperLimit)
            });

            linearGradientBrushesSecond.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(144, 183, 213),
                Offset = GetOffSet(5.0, ofMustUpperLimit)
            });

            linearGradientBrushesSecond.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(126, 171, 206),
                Offset = GetOffSet(6.0, ofMustUpperLimit)
            });

            linearGradientBrushesSecond.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(107, 159, 199),
                Offset = GetOffSet(7.0, ofMustUpperLimit)
            });

            linearGradientBrushesSecond.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(89, 147, 192), 
                Offset = GetOffSet(8.0, ofMustUpperLimit)
            });

            linearGradientBrushesSecond.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(70, 135, 185),
                Offset = GetOffSet(9.0, ofMustUpperLimit)
            });

            linearGradientBrushesSecond.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(63, 122, 166), 
                Offset = GetOffSet(10.0, ofMustUpperLimit)
            });
            linearGradientBrushesSecond.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(56, 108, 148),
                Offset = GetOffSet(11.0, ofMustUpperLimit)
            });

            linearGradientBrushesSecond.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(49, 95, 129), 
                Offset = GetOffSet(12.0, ofMustUpperLimit)
            });
            linearGradientBrushesSecond.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(42, 81, 111),
                Offset = GetOffSet(13.0, ofMustUpperLimit)
            });

            linearGradientBrushesSecond.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(35, 68, 92), 
                Offset = GetOffSet(14, ofMustUpperLimit)
            });
            linearGradientBrushesSecond.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(28, 55, 74), 
                Offset = GetOffSet(15.0, ofMustUpperLimit)
            });

            linearGradientBrushesSecond.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(21, 41, 55),
                Offset = GetOffSet(16.0, ofMustUpperLimit)
            });

        }

        /// <summary>
        /// Same layout as the blue palette: 17 stops at i/16 along the diagonal, from a pale cream
        /// (255,242,230) through orange (255,119,0) at offset 9/16 to dark brown (77,36,0).
        /// </summary>
        private static void InitializeGradientsBrownColors()
        {
            linearGradientBrushesThird.StartPoint = new Point(0, 0);
            linearGradientBrushesThird.EndPoint = new Point(1, 1);
            int ofMustUpperLimit = 16;
            linearGradientBrushesThird.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(255, 242, 230), 
                Offset = GetOffSet(0.0, ofMustUpperLimit)

            });

            linearGradientBrushesThird.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(255, 229, 204), 
                Offset = GetOffSet(1, ofMustUpperLimit)
            });

            linearGradientBrushesThird.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(255, 215, 179),
                Offset = GetOffSet(2.0, ofMustUpperLimit)
            });

            linearGradientBrushesThird.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(255, 201, 153),
                Offset = GetOffSet(3.0, ofMustUpperLimit) 
            });

            linearGradientBrushesThird.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(255, 187, 128),
                Offset = GetOffSet(4.0, ofMustUpperLimit)
            });

            linearGradientBrushesThird.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(255, 173, 102), 
                Offset = GetOffSet(5.0, ofMustUpperLimit)
            });

            linearGradientBrushesThird.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(255, 160, 77),
                Offset = GetOffSet(6.0, ofMustUpperLimit)
            });

            linearGradientBrushesThird.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(255, 146, 51),
                Offset = GetOffSet(7, ofMustUpperLimit)
            });

            linearGradientBrushesThird.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(255, 133, 26),
                Offset = GetOffSet(8, ofMustUpperLimit)
            });

            linearGradientBrushesThird.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(255, 119, 0),
                Offset = GetOffSet(9.0, ofMustUpperLimit)
            });

            linearGradientBrushesThird.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(230, 107, 0),
                Offset = GetOffSet(10.0, ofMustUpperLimit)
            });
            linearGradientBrushesThird.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(204, 95, 0),
                Offset = GetOffSet(11.0, ofMustUpperLimit)
            });

            linearGradientBrushesThird.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(179, 80, 0),
                Offset = GetOffSet(12.0, ofMustUpperLimit)
            });
            linearGradientBrushesThird.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(153, 71, 0),
                Offset = GetOffSet(13.0, ofMustUpperLimit)
            });

            linearGradientBrushesThird.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(128, 60, 0),
                Offset = GetOffSet(14, ofMustUpperLimit)
            });
            linearGradientBrushesThird.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(102, 48, 0),
                Offset = GetOffSet(15.0, ofMustUpperLimit)
            });

            linearGradientBrushesThird.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(77, 36, 0),
                Offset = GetOffSet(16.0, ofMustUpperLimit)
            });

        }

        /// <summary>
        /// Same 17-stop layout, from pale green (230,255,230) through pure green (0,255,0) at
        /// offset 9/16 to dark green (0,77,0).
        /// </summary>
        private static void InitializeGradientColorsGreen()
        {
            linearGradientBrushesFourth.StartPoint = new Point(0, 0);
            linearGradientBrushesFourth.EndPoint = new Point(1, 1);
            int ofMustUpperLimit = 16;
            linearGradientBrushesFourth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(230, 255, 230), // Start color
                Offset = GetOffSet(0.0, ofMustUpperLimit) // Position (0 to 1)
            });

            linearGradientBrushesFourth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(204, 255, 204),
                Offset = GetOffSet(1, ofMustUpperLimit) // Position (0 to 1)
            });

            linearGradientBrushesFourth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(179, 255, 179),
                Offset = GetOffSet(2.0, ofMustUpperLimit) // Position (0 to 1)
            });

            linearGradientBrushesFourth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(153, 255, 153),
                Offset = GetOffSet(3.0, ofMustUpperLimit) // Position (0 to 1)
            });

            linearGradientBrushesFourth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(128, 255, 128),
                Offset = GetOffSet(4.0, ofMustUpperLimit) // Position (0 to 1)
            });

            linearGradientBrushesFourth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(102, 255, 102),
                Offset = GetOffSet(5.0, ofMustUpperLimit) // Position (0 to 1)
            });

            linearGradientBrushesFourth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(77, 255, 77),
                Offset = GetOffSet(6.0, ofMustUpperLimit) // Position (0 to 1)
            });

            linearGradientBrushesFourth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(51, 255, 51),
                Offset = GetOffSet(7, ofMustUpperLimit) // Position (0 to 1)
            });

            linearGradientBrushesFourth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(26, 255, 26),
                Offset = GetOffSet(8, ofMustUpperLimit) // Position (0 to 1)
            });

            linearGradientBrushesFourth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(0, 255, 0),
                Offset = GetOffSet(9.0, ofMustUpperLimit) // Position (0 to 1)
            });

            linearGradientBrushesFourth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(0, 230, 0),
                Offset = GetOffSet(10.0, ofMustUpperLimit) // Position (0 to 1)
            });
            linearGradientBrushesFourth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(0, 204, 0),
                Offset = GetOffSet(11.0, ofMustUpperLimit) // Position (0 to 1)
            });

            linearGradientBrushesFourth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(0, 179, 0),
                Offset = GetOffSet(12.0, ofMustUpperLimit) // Position (0 to 1)
            });
            linearGradientBrushesFourth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(0, 153, 0),
                Offset = GetOffSet(13.0, ofMustUpperLimit) // Position (0 to 1)
            });

            linearGradientBrushesFourth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(0, 128, 0),
                Offset = GetOffSet(14, ofMustUpperLimit) // Position (0 to 1)
            });
            linearGradientBrushesFourth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(0, 102, 0),
                Offset = GetOffSet(15.0, ofMustUpperLimit) // Position (0 to 1)
            });

            linearGradientBrushesFourth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(0, 77, 0),
                Offset = GetOffSet(16.0, ofMustUpperLimit) // Position (0 to 1)
            });

        }

        /// <summary>
        /// Same 17-stop layout, from pale pink (255,230,255) through magenta (255,0,255) at offset
        /// 9/16 to dark purple (77,0,77).
        /// </summary>
        private static void InitializeGradientColorsViolet()
        {
            linearGradientBrushesFifth.StartPoint = new Point(0, 0);
            linearGradientBrushesFifth.EndPoint = new Point(1, 1);
            int ofMustUpperLimit = 16;
            linearGradientBrushesFifth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(255, 230, 255), // Start color
                Offset = GetOffSet(0.0, ofMustUpperLimit) // Position (0 to 1)
            });
            linearGradientBrushesFifth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(255, 204, 255),
                Offset = GetOffSet(1, ofMustUpperLimit) // Position (0 to 1)
            });

            linearGradientBrushesFifth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(255, 179, 255),
                Offset = GetOffSet(2.0, ofMustUpperLimit)
            });

            linearGradientBrushesFifth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(255, 153, 255),
                Offset = GetOffSet(3.0, ofMustUpperLimit)
            });

            linearGradientBrushesFifth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(255, 128, 255),
                Offset = GetOffSet(4.0, ofMustUpperLimit)
            });

            linearGradientBrushesFifth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(255, 102, 255),
                Offset = GetOffSet(5.0, ofMustUpperLimit)
            });

            linearGradientBrushesFifth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(255, 77, 255),
                Offset = GetOffSet(6.0, ofMustUpperLimit)
            });

            linearGradientBrushesFifth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(255, 51, 255),
                Offset = GetOffSet(7, ofMustUpperLimit) // Position (0 to 1)
            });

            linearGradientBrushesFifth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(255, 26, 255),
                Offset = GetOffSet(8, ofMustUpperLimit) // Position (0 to 1)
            });

            linearGradientBrushesFifth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(255, 0, 255),
                Offset = GetOffSet(9.0, ofMustUpperLimit) // Position (0 to 1)
            });

            linearGradientBrushesFifth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(230, 0, 230),
                Offset = GetOffSet(10.0, ofMustUpperLimit) // Position (0 to 1)
            });

            linearGradientBrushesFifth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(204, 0, 204),
                Offset = GetOffSet(11.0, ofMustUpperLimit) // Position (0 to 1)
            });

            linearGradientBrushesFifth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(179, 0, 179),
                Offset = GetOffSet(12.0, ofMustUpperLimit)
            });
            linearGradientBrushesFifth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(153, 0, 153),
                Offset = GetOffSet(13.0, ofMustUpperLimit) // Position (0 to 1)
            });

            linearGradientBrushesFifth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(128, 0, 128),
                Offset = GetOffSet(14, ofMustUpperLimit) // Position (0 to 1)
            });

            linearGradientBrushesFifth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(102, 0, 102),
                Offset = GetOffSet(15.0, ofMustUpperLimit) // Position (0 to 1)
            });

            linearGradientBrushesFifth.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(77, 0, 77), // End color
                Offset = GetOffSet(16.0, ofMustUpperLimit) // Position (0 to 1)
            });

        }

        /// <summary>
        /// Divides the stop number by the step count to get an offset between 0 and 1. For example,
        /// 3.0 and 16 give 0.1875, and 16.0 and 16 give 1.0.
        /// </summary>
        private static double GetOffSet(double firstValue, int secondValue)
        {

            return Convert.ToDouble((firstValue) / secondValue);
        }

        /// <summary>
        /// Unlike the other palettes, this one has five stops at fixed quarter offsets: grey, light
        /// blue-violet, green, yellow and red. It is the palette used for index 0 and for any index
        /// outside 0 to 4.
        /// </summary>
        private static void InitializeMultiGradientColorsSelection01()
        {

            linearGradientBrushesFirst.StartPoint = new Point(0, 0);
            linearGradientBrushesFirst.EndPoint = new Point(1, 1);
            linearGradientBrushesFirst.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(224, 224, 224), // Start color
                Offset = 0.0 // Position (0 to 1)
            });

            linearGradientBrushesFirst.GradientStops.Add(new GradientStop
            {
                Color = Color.FromRgb(179, 179, 255), // Intermediate color
                Offset = 0.25 // Position (0 to 1)
            });

            linearGradientBrushesFirst.GradientStops.Add(new GradientStop
            {
                Color = Color.FromRgb(0, 255, 0), // Intermediate color
                Offset = 0.5 // Position (0 to 1)
            });

            linearGradientBrushesFirst.GradientStops.Add(new GradientStop
            {
                Color = Color.FromRgb(255, 255, 0), // Intermediate color
                Offset = 0.75 // Position (0 to 1)
            });

            linearGradientBrushesFirst.GradientStops.Add(new GradientStop()
            {
                Color = Color.FromRgb(255, 0, 0), // End color
                Offset = 1.0 // Position (0 to 1)
            });

        }

        /// <summary>
        /// Goes straight to the singleton, skipping the cached property and the null checks that
        /// RemoveAllNotification uses.
        /// </summary>
        public static void CloseAllToastNotifications()
        {
            ViewModelToastNotification.Instance.CloseAllOpeningToastNotifications();
        }

        /// <summary>
        /// Stored by SetChargeBorderAddActions; only this class can assign it.
        /// </summary>
        public static System.Windows.Controls.Border BorderChargeAddActions
        {
            get { return m_BorderChargeAddActions; }
            private set { m_BorderChargeAddActions = value; }
        }

        public static void SetChargeBorderAddActions(System.Windows.Controls.Border borderAddCharge)
        {
            BorderChargeAddActions = borderAddCharge;
        }

        /// <summary>
        /// Indicator that the busy methods below drive. Each of them returns without doing anything
        /// while it is null, so it must be stored with SetBrarerixIndicator first.
        /// </summary>
        public static Telerik.Windows.Controls.RadBusyIndicator RadBusyIndicator
        {
            get { return m_RadBusyIndicator; }
            private set { m_RadBusyIndicator = value; }
        }

        public static void SetBrarerixIndicator(Telerik.Windows.Controls.RadBusyIndicator indicator)
        {
            RadBusyIndicator = indicator;
        }

        /// <summary>
        /// Unlike the other border properties, this one has a public setter.
        /// </summary>
        public static Border BorderGridMeasurementDataGridUI
        {
            get { return m_BorderGridMeasurementDataGridUI; }
            set { m_BorderGridMeasurementDataGridUI = value; }
        }

        /// <summary>
        /// Does nothing if the view model is missing, or while an import/export or a firmware
        /// upgrade is running. Any exception is logged rather than thrown.
        /// </summary>
        public static void EnableRadBusyIndicator(bool isIndeterminate = true, string content = null)
        {
            try
            {
                if (AppDataContext.MainViewModel == null)
                {
                    return;
                }

                // This check is what sets Enable apart from DisplayRadBusyIndicator. The
                // import/export flag is checked only here; ShowRadBusyIndicator checks the
                // software-update and firmware flags again.
                if (AppDataContext.MainViewModel.IsImportOrExportTaskStarted || AppDataContext.MainViewModel.IsFirmwareUpgradeCurrentlyRunning)
                {
                    return;
                }

                OnExecuteEnableBusyIndication(isIndeterminate, content);
            }
            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry(nameof(EnableRadBusyIndicator), e);
            }
        }

        /// <summary>
        /// Skips the import/export check, so it can show the indicator during an import or export.
        /// ShowRadBusyIndicator still blocks it while a software update or firmware upgrade runs.
        /// </summary>
        public static void DisplayRadBusyIndicator(bool isBusyIndertiminate = true, string content = null)
        {
            try
            {
                OnExecuteEnableBusyIndication(isBusyIndertiminate, content);
            }
            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry(nameof(DisplayRadBusyIndicator), e);
            }
        }

        /// <summary>
        /// Runs ShowRadBusyIndicator on the UI thread. When called from another thread the call is
        /// queued with BeginInvoke and this method returns before the indicator is shown.
        /// </summary>
        private static void OnExecuteEnableBusyIndication(bool isBusyIndertiminate, string content)
        {
            if (RadBusyIndicator == null)
            {
                return;
            }

            try
            {
                if (AppDataContext.IsThreadNotInMainWindowsThread())
                {
                    AppDataContext.BeginInvoke(
                        new Action(() => { ShowRadBusyIndicator(isBusyIndertiminate, content); }));
                }
                else
                {
                    ShowRadBusyIndicator(isBusyIndertiminate, content);
                }
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry(nameof(OnExecuteEnableBusyIndication) + "()", ex);
            }
        }

        /// <summary>
        /// Centers the shared progress dialog on the working area of the monitor that holds the
        /// main window, then shows it owned by the main window.
        /// </summary>
        private static void OnExecuteDisplayWindowProgressBar()
        {
            var screens = System.Windows.Forms.Screen.AllScreens;
            var screenNo2 = Parago.Windows.WpfScreen.GetScreenFrom(MainWindow);
            var rectangle = new System.Drawing.Rectangle();
            // If the main window is on the primary monitor, the first entry of AllScreens is used;
            // otherwise the second entry is used.
            if (screenNo2.IsPrimary)
            {
                rectangle = screens[0].WorkingArea;
            }
            else
            {
                rectangle = screens[1].WorkingArea;
            }

            var widthDialog = MainProgressDialog.Width;
            var heightDialog = MainProgressDialog.Height;
            // Centering within the working area: with a working area 1920 wide starting at left 0
            // and a dialog 400 wide, Left = (1920 - 400) / 2 + 0 = 760. Adding rectangle.Left and
            // rectangle.Top moves the result onto a monitor that does not start at 0.
            MainProgressDialog.Left = (rectangle.Width - widthDialog) / 2 + rectangle.Left;
            MainProgressDialog.Top = (rectangle.Height - heightDialog) / 2 + rectangle.Top;
            MainProgressDialog.ProgressBar.IsIndeterminate = true;
            MainProgressDialog.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            MainProgressDialog.WindowState = System.Windows.WindowState.Normal;
            MainProgressDialog.Visibility = System.Windows.Visibility.Visible;
            // Owner is set before Show, which WPF requires because it does not allow changing the
            // owner of a window that is already shown.
            MainProgressDialog.Owner = MainWindow;
            MainProgressDialog.Show();
        }

        /// <summary>
        /// Removes the window's frame and places it at the top-left corner of the bounds of the
        /// monitor with the given AllScreens index, then shows it. An index outside the screen
        /// array throws.
        /// </summary>
        private void ShowOnMonitor(int monitor, Window window)
        {
            var screens = System.Windows.Forms.Screen.AllScreens;
            window.WindowStyle = System.Windows.WindowStyle.None;
            window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            window.Left = screens[monitor].Bounds.Left;
            window.Top = screens[monitor].Bounds.Top;
            window.Show();
        }

        /// <summary>
        /// Must run on the UI thread. Each guard returns without changing the indicator: no view
        /// model, a software update or firmware upgrade running, or no indicator registered.
        /// </summary>
        private static void ShowRadBusyIndicator(bool isBusyIndertiminate, string content)
        {
            if (AppDataContext.MainViewModel == null)
            {
                return;
            }

            if (AppDataContext.IsDraveLioProSoftwareUpdateStarted || AppDataContext.MainViewModel.IsFirmwareUpgradeCurrentlyRunning)
            {
                return;
            }

            if (RadBusyIndicator == null)
            {
                return;
            }

            // Empty or null content leaves the earlier text in place on both the view model and
            // the indicator.
            if (!string.IsNullOrEmpty(content))
            {
                AppDataContext.MainViewModel.RadBusyContent = content;
            }

            // The indeterminate flag goes into the app's progress bar model first and is read back
            // at the line with the null-conditional reads.
            AppDataContext.BrarerixApp.ProgressBar.IsRadBusyIndeterminate = isBusyIndertiminate;
            RadBusyIndicator.Visibility = System.Windows.Visibility.Visible;
            if (!string.IsNullOrEmpty(content))
            {
                RadBusyIndicator.Visibility = System.Windows.Visibility.Visible;
                RadBusyIndicator.BusyContent = content;
            }

            // The null-conditional reads give a null bool? if the app or its progress bar is
            // missing, and the indicator then keeps its current IsIndeterminate setting.
            bool? valueIndeterminate = AppDataContext.BrarerixApp?.ProgressBar?.IsRadBusyIndeterminate;
            if (valueIndeterminate.HasValue)
            {
                RadBusyIndicator.IsIndeterminate = valueIndeterminate.Value;
            }

            // IsBusy is set last, so the content and mode are in place by the time the indicator
            // appears.
            RadBusyIndicator.IsBusy = true;
        }

        public static void DisableRadBusyIndicator()
        {
            OnExecuteDisableBusyIndication();
        }

        /// <summary>
        /// While a software update or firmware upgrade runs, this returns early and the indicator
        /// stays busy. Off the UI thread only the IsBusy change is queued.
        /// </summary>
        private static void OnExecuteDisableBusyIndication()
        {
            try
            {
                if (AppDataContext.MainViewModel == null)
                {
                    return;
                }

                if (AppDataContext.IsDraveLioProSoftwareUpdateStarted || AppDataContext.MainViewModel.IsFirmwareUpgradeCurrentlyRunning)
                {
                    return;
                }

                if (AppDataContext.IsThreadNotInMainWindowsThread())
                {
                    AppDataContext.BeginInvoke(
                        new Action(() => { SetRadBusyIndicatorProperty(false); }));
                }
                else
                {
                    SetRadBusyIndicatorProperty(false);
                }

                // Puts back the default loading text so the next Show without content does not
                // reuse the last message. Called from another thread, this runs before the queued
                // IsBusy change.
                AppDataContext.MainViewModel.RadBusyContent = Resources.TextRadBusyIndicatorWerdenGeladen;
            }
            catch (Win32Exception win32Exception)
            {
                AppDataContext.LogBook.LogEntry("Win32Exception(Win32Exception-234)", win32Exception);
            }
            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry(nameof(OnExecuteDisableBusyIndication) + "(ere234)", e);
            }
        }

        private static void SetRadBusyIndicatorProperty(bool valueProperty)
        {
            if (RadBusyIndicator == null)
            {
                return;
            }

            RadBusyIndicator.IsBusy = valueProperty;
        }

        /// <summary>
        /// Only the first registration is kept. Passing null leaves the property null, so a later
        /// call can still set it.
        /// </summary>
        public static void SetTelerikMeasurementDataGridView(UserControl telerikMeasDataGridView)
        {
            if (TelerikMeasurementDataGridView == null)
            {
                TelerikMeasurementDataGridView = telerikMeasDataGridView;
            }
        }

        /// <summary>
        /// Null controls are ignored.
        /// </summary>
        public static void SetControlEnableOrDisable(System.Windows.Controls.Control userControl, bool isEnable)
        {
            if (userControl != null)
            {
                userControl.IsEnabled = isEnable;
            }
        }

        /// <summary>
        /// Runs the spin loop inside a task from Task.Factory.StartNew, so the caller can await the
        /// delay instead of spinning on its own thread.
        /// </summary>
        public static Task DelayTimerMilliSecondsAsync(int duration)
        {
            return Task.Factory.StartNew(() => DelayTimerMilliSecond(duration));
        }

        /// <summary>
        /// Busy-waits by reading DateTime.Now in a loop until the elapsed time reaches duration
        /// milliseconds. The calling thread stays blocked the whole time, and a duration of zero or
        /// less returns after one check.
        /// </summary>
        public static void DelayTimerMilliSecond(int duration)
        {
            var dateTime = DateTime.Now;
            TimeSpan span;

            do
            {
                span = (DateTime.Now - dateTime);
            } while (span.TotalMilliseconds < duration);
        }

        private static ViewModelToastNotification m_notificationViewModel;
        /// <summary>
        /// Fetches the toast view model singleton on first read and then returns the cached
        /// reference.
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

        public static LinearGradientBrush LinearGradientBrushesFirst
        {
            get { return linearGradientBrushesFirst; }
        }

        public static LinearGradientBrush LinearGradientBrushesSecond
        {
            get { return linearGradientBrushesSecond; }
        }

        public static LinearGradientBrush LinearGradientBrushesThird
        {
            get { return linearGradientBrushesThird; }
        }

        public static LinearGradientBrush LinearGradientBrushesFourth
        {
            get { return linearGradientBrushesFourth; }
        }

        public static LinearGradientBrush LinearGradientBrushesFifth
        {
            get { return linearGradientBrushesFifth; }
        }

        public static Telerik.WinControls.UI.RadChartView RadChartViewLineChart { get; set; }

        public static FrameworkElement RasterMessungZwischenAblage { get; set; }

        /// <summary>
        /// Hält die RibbonApplication-Menu-Instanz. 
        /// </summary>
        public static System.Windows.Controls.Menu RibbonApplicationMenu
        {
            get { return _ribbonApplicationMenu; }
        }

        private static Telerik.Windows.Controls.RadBusyIndicator m_RadBusyIndicator;

        /// <summary>
        /// Needs SetRibbonApplicationMenu to have run first, since the menu is read without a null
        /// check.
        /// </summary>
        public static void DisplayRibbonApplicationMenu()
        {
            RibbonApplicationMenu.Visibility = System.Windows.Visibility.Visible;
        }

        public static IWindowsExternalDisplayChartService ExternalChartWindow { get; set; }

        public static Window OwnerWindowXYAxisSettings { get; set; }

        private static System.Windows.Controls.Menu _ribbonApplicationMenu;
        private static System.Windows.Controls.Border m_BorderGridMeasurementDataGridUI;
        private static System.Windows.Controls.Border m_BorderChargeAddActions;

        /// <summary>
        /// The index argument only matters when the report view mode is neither Normal nor Report,
        /// because those two modes replace it with a stored setting. In that case a negative index
        /// falls back to the main setting.
        /// </summary>
        public static LinearGradientBrush GetLinearBrushesByIndex(int index = -1)
        {
            int localIndex = index;
            if (localIndex < 0)
            {
                localIndex = AppDataContext.BrarerixApp.AppAxisGlobalSettings.RasterMessungIndexSelectedColor;
            }

            // For example, a call with index 2 while the mode is Normal and the stored setting is
            // 4 returns the fifth (violet) brush. In Report mode the index comes from
            // ReportRasterSettings instead.
            if (AppDataContext.BrarerixApp.GridReportViewMode == EReportViewMode.Normal)
            {
                localIndex = AppDataContext.BrarerixApp.AppAxisGlobalSettings.RasterMessungIndexSelectedColor;
            }
            else if (AppDataContext.BrarerixApp.GridReportViewMode == EReportViewMode.Report)
            {
                localIndex = AppDataContext.BrarerixApp.AppAxisGlobalSettings.ReportRasterSettings.RasterMessungIndexSelectedColor;
            }

            if (localIndex == 0)
            {
                return LinearGradientBrushesFirst;
            }
            else if (localIndex == 1)
            {
                return LinearGradientBrushesSecond;
            }
            else if (localIndex == 2)
            {
                return LinearGradientBrushesThird;
            }
            else if (localIndex == 3)
            {
                return LinearGradientBrushesFourth;
            }
            else if (localIndex == 4)
            {
                return LinearGradientBrushesFifth;
            }
            // Any index outside 0 to 4 falls back to the multi-color brush.
            return LinearGradientBrushesFirst;
        }


        /// <summary>
        /// Uses the argument when it is 0 or more. A negative argument reads the report raster
        /// setting and ignores the view mode. Out-of-range values fall back to the first brush, as
        /// above.
        /// </summary>
        public static LinearGradientBrush GetReportsLinearBrushesByIndex(int index = -1)
        {
            int localIndex = index;
            if (localIndex < 0)
            {
                localIndex = AppDataContext.BrarerixApp.AppAxisGlobalSettings.ReportRasterSettings.RasterMessungIndexSelectedColor;
            }

            if (localIndex == 0)
            {
                return LinearGradientBrushesFirst;
            }
            else if (localIndex == 1)
            {
                return LinearGradientBrushesSecond;
            }
            else if (localIndex == 2)
            {
                return LinearGradientBrushesThird;
            }
            else if (localIndex == 3)
            {
                return LinearGradientBrushesFourth;
            }
            else if (localIndex == 4)
            {
                return LinearGradientBrushesFifth;
            }
            return LinearGradientBrushesFirst;
        }

        /// <summary>
        /// Null-conditional calls, so nothing happens if the view model or its command is missing.
        /// </summary>
        public static void RemoveAllNotification()
        {
            ViewModelToastNotification?.RemoveAllToastCommand?.Execute(null);
        }

        /// <summary>
        /// Skipped while a firmware upgrade runs. Clears every tab and the selection in one step,
        /// and logs instead of throwing, for example when the tab control was never registered.
        /// </summary>
        public static void ClearTabControlTabItems()
        {
            if (AppDataContext.MainViewModel.IsFirmwareUpgradeCurrentlyRunning)
            {
                return;
            }
            try
            {
                CH17Views.TabControlMainUI.Items.Clear();
                CH17Views.TabControlMainUI.SelectedItem = null;
            }
            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry(nameof(ClearTabControlTabItems) + "()", e);
            }
        }

        /// <summary>
        /// Passing ignoreCondition true (the default) opens the toast directly, with no view-model
        /// or firmware check and no exception handling. Passing false goes through the
        /// firmware-upgrade check in the helper.
        /// </summary>
        public static void OpenAndShowSystemNotifyIconOnUsbConnection(string messageId, string message, string title, int duration = 5000, bool ignoreCondition = true)
        {
            if (ignoreCondition)
            {
                OnOpenNotification(messageId, message, title, duration);
                return;
            }

            OpenAndShowSystemNotifyIconOnUsbConnectionHelperFcn(messageId, message, title, duration);
        }

        /// <summary>
        /// A call with four arguments binds to this overload, because C# prefers the candidate that
        /// needs no default value. It always applies the firmware check and logs any exception.
        /// </summary>
        public static void OpenAndShowSystemNotifyIconOnUsbConnection(string messageId, string message, string title, int duration = 5000)
        {
            try
            {
                OpenAndShowSystemNotifyIconOnUsbConnectionHelperFcn(messageId, message, title, duration);
            }
            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry("open_toast_notification(20005QA)", e);
            }
        }

        /// <summary>
        /// Drops the toast when the view model is missing or a firmware upgrade is running.
        /// </summary>
        private static void OpenAndShowSystemNotifyIconOnUsbConnectionHelperFcn(string messageId, string message, string title, int duration)
        {
            if (AppDataContext.MainViewModel == null)
            {
                return;
            }

            if (!AppDataContext.MainViewModel.IsFirmwareUpgradeCurrentlyRunning)
            {
                OnOpenNotification(messageId, message, title, duration);
            }
        }

        /// <summary>
        /// Suppressed only during an import/export; unlike OpenAndShowSystemSimpleNotifyIcon,
        /// IgnorePrecondition is not consulted.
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
        /// Removes backslash, slash, colon, asterisk, question mark, double quote, angle brackets,
        /// pipe and underscore. For example, "usb_device:01" becomes "usbdevice01".
        /// </summary>
        private static string RemoveSpecialCharacters(string message)
        {
            string outputString = message;
            Regex pattern = new Regex("[\\\\/:*?\"<>|_]");
            outputString = pattern.Replace(outputString, "");
            return outputString;
        }

        /// <summary>
        /// Suppressed during an import/export unless IgnorePrecondition is set, and also while a
        /// firmware upgrade runs. A bitmap whose converted source is not a BitmapImage ends up as
        /// null because of the as cast.
        /// </summary>
        public static void OpenAndShowSystemSimpleNotifyIcon(string messageId, string message, string title, int duration, System.Drawing.Bitmap bitmap = null)
        {
            if (AppDataContext.MainViewModel == null)
            {
                return;
            }

            if (AppDataContext.MainViewModel.IsImportOrExportTaskStarted && !AppDataContext.MainViewModel.IgnorePrecondition)
            {
                return;
            }

            try
            {
                // Replaced before every toast so that an image from the previous toast does not
                // carry over.
                ViewModelToastNotification.BitMapImage = bitmap?.ToBitmapSource() as System.Windows.Media.Imaging.BitmapImage;
                // The image was already replaced, so a toast dropped here still clears the earlier
                // image.
                if (!AppDataContext.MainViewModel.IsFirmwareUpgradeCurrentlyRunning)
                {
                    OnOpenNotification(messageId, message, title, duration);
                }
            }
            catch (Exception e)
            {
                AppDataContext.LogBook.LogEntry("OpenAndShowSystemSimple(SER03)", e);
            }
        }

        /// <summary>
        /// Makes sure the toast view model is changed on the UI thread. Off that thread the call is
        /// queued and this method returns before the toast opens.
        /// </summary>
        private static void OnOpenNotification(string messageId, string message, string title, int duration)
        {

            if (AppDataContext.IsThreadNotInMainWindowsThread())
            {
                AppDataContext.BeginInvoke(
                    new Action(() =>
                    {
                        OnOpenNotificationFcn(messageId, message, title, duration);
                    }));
            }
            else
            {
                OnOpenNotificationFcn(messageId, message, title, duration);
            }

        }

        /// <summary>
        /// Assigns all toast properties before PopToastCommand runs; the duration is stored on the
        /// view model and is also passed as the command's parameter.
        /// </summary>
        private static void OnOpenNotificationFcn(string messageId, string message, string title, int duration)
        {
            // The message id goes through RemoveSpecialCharacters before it is used as the
            // category.
            ViewModelToastNotification.MessageCategory = RemoveSpecialCharacters(messageId);
            ViewModelToastNotification.Duration = duration;
            ViewModelToastNotification.AutoWidth = true;
            ViewModelToastNotification.Text = message;
            ViewModelToastNotification.Title = title;
            ViewModelToastNotification.PopToastCommand.Execute(duration);
        }
    }
}

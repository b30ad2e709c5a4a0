/*
 * Moves a measurement series to a chosen y-axis, redraws the chart, and then re-marks the context
 * menu's submenu entries so that an entry is checked when its series is visible on that axis.
 * SetSelectedContextMenuItems first calls SetMessReiheYAxisLocationAndRefreshDiagramm and then
 * walks the main menu's items. UpdateCheckedItems does only the walk. Both walks read each submenu
 * item's Tag as a series and pass the item to SetMenuItemCheckedImage for its styling.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Model;
using DraveLio.Charts.Core.Utilities.views;
using System;
using System.Windows.Media;

namespace DraveLio.Charts.Core.Utilities.Utils
{
    class ContextMenuUtils
    {
        #region Public Static methods

        public static void SetSelectedContextMenuItems(TelerikLinesChartViewViewModel viewModel,
            ABrarerixCharge selectedCharge,
            DraveLio.Interfaces.V1.Enums.EYAxisLocation yAxisLocation,
            BrarerixMenuItem mainContextMenu,
            BrarerixMenuItem menuItem)
        {
            //set new location for y-axis of selected ABrarerixMessReihe
            ContextMenuUtils.SetMessReiheYAxisLocationAndRefreshDiagramm(viewModel, selectedCharge, menuItem, yAxisLocation);
            //now we have to actualize ContextMenu
            foreach (var obj in mainContextMenu.Items)
            {
                if (obj is BrarerixMenuItem subMenuItem)
                {
                    // Each submenu item carries its series in Tag.
                    ABrarerixMessReihe messReihe = subMenuItem.Tag as ABrarerixMessReihe;

                    //skip sensors for information only
                    if (messReihe.Sensor.Material.IsSpecialMaterialId())
                    {
                        continue;
                    }

                    // Clear the check first, so entries whose series sit on another axis end
                    // unchecked even if visible.
                    subMenuItem.IsChecked = false;

                    // For example, a hidden series on the requested axis also stays unchecked,
                    // because IsChecked copies IsVisible.
                    if (messReihe.Sensor.YAxisLocation == yAxisLocation)
                    {
                        subMenuItem.IsChecked = messReihe.IsVisible;
                    }
                    ContextMenuUtils.SetMenuItemCheckedImage(subMenuItem);
                }
            }
        }

        public static void SetMessReiheYAxisLocationAndRefreshDiagramm(TelerikLinesChartViewViewModel viewModel,
            ABrarerixCharge selectedCharge,
            BrarerixMenuItem menuItem,
            DraveLio.Interfaces.V1.Enums.EYAxisLocation yAxisLocation)
        {
            // Nothing happens unless the Tag is a series with a sensor.
            if (menuItem.Tag is ABrarerixMessReihe tag_messreihe && tag_messreihe.Sensor != null)
            {
                // The series is made visible before the redraw so the moved line shows up.
                tag_messreihe.IsVisible = true;
                tag_messreihe.Sensor.SetSensorYAxisLocation(yAxisLocation);
                // Redraws the chart for the selected charge so the plot picks up the new axis
                // location.
                viewModel.OnPlotingLinesChart.Execute(selectedCharge);
            }
        }

        /// <summary>
        /// Checked items get green bold text. Unchecked items get normal black text and lose their
        /// icon. A null item returns at once, and an exception while setting these properties is
        /// logged instead of thrown.
        /// </summary>
        public static void SetMenuItemCheckedImage(BrarerixMenuItem subMenuItem)
        {
            if (subMenuItem == null)
            {
                return;
            }
            try
            {
                if (subMenuItem.IsChecked)
                {
                    subMenuItem.Foreground = Brushes.Green;
                    subMenuItem.FontWeight = System.Windows.FontWeights.Bold;
                }
                else
                {
                    subMenuItem.FontWeight = System.Windows.FontWeights.Normal;
                    subMenuItem.Icon = null;
                    subMenuItem.Foreground = Brushes.Black;
                }
            }
            catch (Exception ex)
            {
                DraveLio.Interfaces.V1.BrarerixLogger.LogBook.LogEntry("SetMenuItem(101)", ex, "");
            }
        }

        /// <summary>
        /// Same re-marking as in SetSelectedContextMenuItems, but no series is moved and
        /// information-only sensors are not skipped.
        /// </summary>
        public static void UpdateCheckedItems(
            BrarerixMenuItem mainContextMenu,
            DraveLio.Interfaces.V1.Enums.EYAxisLocation yAxisLocation)
        {
            foreach (var obj in mainContextMenu.Items)
            {
                if (obj is BrarerixMenuItem subMenuItem)
                {
                    ABrarerixMessReihe messReihe = subMenuItem.Tag as ABrarerixMessReihe;
                    subMenuItem.IsChecked = false;

                    if (messReihe.Sensor.YAxisLocation == yAxisLocation)
                    {
                        subMenuItem.IsChecked = messReihe.IsVisible;
                    }
                    ContextMenuUtils.SetMenuItemCheckedImage(subMenuItem);
                }
            }
        }

        #endregion
    }
}

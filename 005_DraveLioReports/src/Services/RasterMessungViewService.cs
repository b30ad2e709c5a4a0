/*
 * Holds the raster window's tab control, material combo box and history view, which
 * InitializeViews hands over once, and reads or sets their selection. The getters and setters use
 * the stored controls directly, so InitializeViews must run before any of them, or they throw a
 * NullReferenceException. Selecting a tab works by position: an ETabItem value is turned into an
 * index.
 */
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Services;
using System.Windows;
using System.Windows.Controls;

namespace DraveLio.Reports.Services
{
    public class RasterMessungViewService : IRasterMessungViewService
    {
        public Window RasterWindows { get; set; }

        public ComboBox ComboBoxRaster { get; private set; }
        public TabControl TabControlRaster { get; private set; }

        public bool IsSummaryPaintingFinished { get; set; } = false;
        /// <summary>
        /// Reads the item count of ComboBoxRaster, so it needs the combo box that InitializeViews
        /// stores.
        /// </summary>
        public int TabItemsTotalCount => ComboBoxRaster.Items.Count;
        public Interfaces.V1.Reports.IReportMaterial ComboBoxSelectedItem
        {
            get
            {
                // The "as" cast returns null instead of throwing when nothing is selected or the
                // selected item does not implement IReportMaterial.
                var item = ComboBoxRaster.SelectedItem as Interfaces.V1.Reports.IReportMaterial;
                return item;
            }
        }

        public FrameworkElement TabItemSelectedContentView
        {
            get
            {
                var tabItem = TabControlRaster.SelectedItem as TabItem;
                // Returns null when the selection is not a TabItem or its content is not a
                // FrameworkElement.
                var frameworkElement = tabItem?.Content as FrameworkElement;
                return frameworkElement;
            }
        }

        public HistoryMessDatenView HistoryMessDatenView { get; set; }

        /// <summary>
        /// Must be called before any other member that reads the controls.
        /// </summary>
        public void InitializeViews(TabControl tabControlRaster, ComboBox comboBoxRaster, HistoryMessDatenView historyMessDatenView)
        {
            TabControlRaster = tabControlRaster;
            ComboBoxRaster = comboBoxRaster;
            HistoryMessDatenView = historyMessDatenView;
        }

        /// <summary>
        /// Zum einem sensor/Material
        /// </summary>
        public void SetComboxBoxMaterialSelectedIndex(int selectedIndex)
        {
            ComboBoxRaster.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Matlerial Slect by TabItem
        /// </summary>
        public void SetTabControlSelectedIndex(ETabItem selectedIndex)
        {
            // The enum's numeric value is used as the tab position, so ETabItem values must match
            // the tab order; for example, value 2 selects the third tab.
            int index = (int)selectedIndex;

            for (int ii = 0; ii < TabControlRaster.Items.Count; ii++)
            {
                // Every item is expected to be a TabItem; another item type gives null here, and
                // setting IsSelected then throws.
                var tabItem = TabControlRaster.Items[ii] as TabItem;
                if (ii == index)
                {
                    tabItem.IsSelected = true;
                }
                else
                {
                    tabItem.IsSelected = false;
                }
            }
            TabControlRaster.SelectedIndex = index;
            // UpdateLayout runs a layout pass at once, so the selected tab's content is arranged
            // when this method returns; InvalidateVisual then asks for a re-render.
            TabControlRaster.UpdateLayout();
            TabControlRaster.InvalidateVisual();
        }
    }
}

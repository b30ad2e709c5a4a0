/*
 * A series-chart toolbar control for the grid type, the zoom type, the line type and a
 * multi-select list of chart toggles. The constructor builds the toolbar view model and makes it
 * the DataContext. The InitiliazeDataContexts helpers then bind individual combos to the resolved
 * main view model or to the selected charge, and select items from the global axis settings. These
 * helpers run again when the DataContext changes, when a combo loads and when the toggle drop-down
 * opens, so the combos are refreshed each time. Grid and zoom choices are written to both the
 * global settings and the toolbar view model. The toggle list reaches the toolbar view model only
 * when its drop-down closes.
 */
using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel;
using DraveLio.Extension.Utilities;
using DraveLio.Interfaces.V1.ChartModels;
using DraveLio.Interfaces.V1.UIControls;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.UIs.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DraveLio.Charts.Models.Utils;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;

namespace DraveLio.Modul.MainGUI.charttoolbars
{  
    /// <summary>
    /// Interaction logic for SeriesToolBarExportView.xaml
    /// </summary>
    public partial class SeriesToolBarExportView : UserControl, ISeriesExportToolBarExportViewService
    {
        #region Constructors (1) 

        public SeriesToolBarExportView()
        {
            InitializeComponent();

            // The handler is attached before DataContext is assigned two lines later, so that
            // assignment already runs InitiliazeDataContexts.
            DataContextChanged += SeriesToolBarExportView_DataContextChanged;
            // The toolbar view model gets this view and whatever current project the container
            // gives at construction. It gets null if the resolved instance is not a
            // DraveLioProViewModel.
            ToolBarExportViewModel = new SeriesToolBarExportViewViewModel(this, ViewModel?.BrarerixApp?.CurrentProject);
            DataContext = ToolBarExportViewModel;
        }

        #endregion Constructors 

        #region Properties (4) 

        public IBrarerixRadChartView MainChartView { get; set; }

        public IBrarerixRadChartViewViewModel RadChartViewViewModel { get; set; }

        public ISeriesToolBarExportViewViewModel ToolBarExportViewModel { get; private set; }

        /// <summary>
        /// Resolved from the container on every read.
        /// </summary>
        public DraveLioProViewModel ViewModel => DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
        #endregion Properties 

        #region Methods (19) 

        // Public Methods (2) 

        public void InitializeView()
        {
            // The bindings and selected items of the combos are refreshed first, and then the
            // selected toggles are rebuilt from the charge's menu items.
            InitiliazeDataContexts();
            InitializeSelectedItems();
        }

        public void SetZoomMenuViewIndex(int index)
        {
            // Clearing to -1 before setting 0 forces a SelectionChanged even when the first entry
            // was already selected, so its zoom type is written to the settings again.
            radComboBoxZoomTypesMenuItems.SelectedIndex = -1;
            radComboBoxZoomTypesMenuItems.SelectedIndex = 0;
        }

        // Private Methods (17) 

        private void AddRadChartItemSelectedItem(ChartMenuItem menuItem)
        {
            // This check stops the same item from being added to SelectedItems twice.
            if (!radComboBoxSelectedItems.SelectedItems.Contains(menuItem))
            {
                radComboBoxSelectedItems.SelectedItems.Add(menuItem);
            }
        }

        private void CheckBoxSelecteItem_Checked(object sender, RoutedEventArgs e)
        {
           var itemsSource = radComboBoxSelectedItems.ItemsSource;
            var menuItem = (sender as CheckBox).DataContext as ChartMenuItem;

            AddRadChartItemSelectedItem(menuItem);
        }

        private void CheckBoxSelecteItem_Unchecked(object sender, RoutedEventArgs e)
        {
            var itemsSource = radComboBoxSelectedItems.ItemsSource;
            var menuItem = (sender as CheckBox)?.DataContext as ChartMenuItem;

            RemoveRadChartSelectedMenuItem(menuItem);
        }

        private void SetSelectionValue(object sender)
        {
            var checkBox = sender as CheckBox;
            var menuItem = checkBox.DataContext as ChartMenuItem;
            // The item gets the opposite of the checkbox's current state, so a checked box sets
            // IsSelected to false. Every item that is Equal to it is updated.
            var isChecked = (bool)checkBox.IsChecked;
            isChecked = !isChecked;

            foreach (var item in radComboBoxSelectedItems.ItemsSource)
            {
                var  chartMenuItem = item as ChartMenuItem;

                if (chartMenuItem.Equals(menuItem))
                {
                    chartMenuItem.IsSelected = isChecked;
                }
            }
        }

        private void InitializeDefaultSelectedGridCategory()
        {
            radComboBoxGridMenuItems.DataContext = ViewModel;
            // Looks up the selected charge's grid item for the global grid category. With no
            // charge, or no match, the selection becomes null.
            ChartGridTypeItem selectedItem =
                ((SeriesToolBarExportViewViewModel) ToolBarExportViewModel)?.SelectedCharge
                ?.FindChartGridItem(ViewModel.BrarerixApp?.AppAxisGlobalSettings?.ChartGridCategory);

            // The toggle combo is bound to the selected charge itself, not to a view model.
            radComboBoxSelectedItems.DataContext = ((SeriesToolBarExportViewViewModel) ToolBarExportViewModel)
                .SelectedCharge;
            radComboBoxGridMenuItems.SelectedItem = selectedItem;
        }

        private void InitializeDefaultSelectedZoomCategory()
        {
            // Works the same way as the grid lookup, but for the global zoom category.
            ChartZoomTypeMenuItem selectedItem =
                ((SeriesToolBarExportViewViewModel) ToolBarExportViewModel)?.SelectedCharge?.FindZoomCategoryItem(
                    ViewModel?.BrarerixApp?.AppAxisGlobalSettings?.ChartZoomCategory);
            radComboBoxZoomTypesMenuItems.DataContext = ViewModel;
            radComboBoxZoomTypesMenuItems.SelectedItem = selectedItem;
        }

        private void InitializeLineCategories()
        {
           // The series type is looked up in the charge's axis model from the project's SeriesType
           // and stored on the main view model, so that the bound combo can select it.
           ViewModel.CurrentSeriesType = ((SeriesToolBarExportViewViewModel) ToolBarExportViewModel)?.SelectedCharge
                ?.ChartAxisModel?.FindChartLineTypeObject(ViewModel?.CurrentProject?.SeriesType);

            radComboBoxLineChartCategories.DataContext = ViewModel;

            radComboBoxLineChartCategories.SelectedItem = ViewModel.CurrentSeriesType;
        }

        private void InitializeSelectedItems()
        {
            // The toggle combo's selection is rebuilt from scratch, so it matches the IsSelected
            // flags of the charge's menu items.
            radComboBoxSelectedItems?.SelectedItems?.Clear();

            var itemsSource = ((SeriesToolBarExportViewViewModel) ToolBarExportViewModel)?.GetChartMenuItems();

            // Without a charge there are no items, and the selection stays empty.
            if (itemsSource == null)
            {
                return;
            }

            foreach (var item in itemsSource)
            {
                if (item.IsSelected)
                {
                    radComboBoxSelectedItems.SelectedItems.Add(item);
                }
            }
        }

        private void InitiliazeDataContexts()
        {
            InitializeDefaultSelectedGridCategory();
            InitializeDefaultSelectedZoomCategory();
            InitializeLineCategories();
        }

        private void RadComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            InitiliazeDataContexts();
            InitializeSelectedItems();
        }

        private void RadComboBoxGridMenuItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var gridTypeItem = radComboBoxGridMenuItems.SelectedItem as ChartGridTypeItem;

            // A null selection, such as a cleared combo, is marked handled and leaves all settings
            // unchanged.
            if (gridTypeItem == null)
            {
                e.Handled = true;
                return;
            }

            // The chosen grid item is marked selected in the items source before the grid type is
            // written to the toolbar view model and the global settings.
            ChartGridTypeItem.SetMenuItemAsSelected(gridTypeItem, radComboBoxGridMenuItems.ItemsSource);
            ToolBarExportViewModel.ChartGridCategory = gridTypeItem.GridType;
            ViewModel.BrarerixApp.AppAxisGlobalSettings.ChartGridCategory = gridTypeItem.GridType;
        }

        private void RadComboBoxLineChartCategories_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectedValue = radComboBoxLineChartCategories.SelectedItem as ChartLineCategory;

            if (selectedValue == null)
            {
                e.Handled = true;
                return;
            }

            ViewModel.CurrentSeriesType = selectedValue;
            ChartLineCategory.SetMenuItemAsSelected(selectedValue, radComboBoxLineChartCategories.ItemsSource);

            // The flag is toggled rather than set, so every new line-type choice changes its
            // value.
            ToolBarExportViewModel.LineChartChanged = !ToolBarExportViewModel.LineChartChanged;
        }

        private void RadComboBoxSelectedItems_DropDownClosed(object sender, EventArgs e)
        {
            var itemsSource = radComboBoxSelectedItems.ItemsSource;

            // Keys are compared exactly and case-sensitively, and any other key is ignored. All
            // four toggles are pushed at once when the drop-down closes, not on each click.
            foreach (var item in itemsSource)
            {
                var chartItem = item as ChartMenuItem;

                if (chartItem.Key.Equals("striplines"))
                {
                    ToolBarExportViewModel.IsStripLinesEnable = chartItem.IsSelected;
                }
                else if (chartItem.Key.Equals("statistics"))
                {
                    ToolBarExportViewModel.EnableDisplayStatistics = chartItem.IsSelected;
                }
                else if (chartItem.Key.Equals("trackball"))
                {
                    ToolBarExportViewModel.IsTrackBallEnable = chartItem.IsSelected;
                }
                else if (chartItem.Key.Equals("legende"))
                {
                    ToolBarExportViewModel.ShowLegend = chartItem.IsSelected;
                }                
            }            
        }

        private void RadComboBoxSelectedItems_DropDownOpened(object sender, EventArgs e)
        {
            // Opening the drop-down refreshes the bindings and selection first, so it shows the
            // current state of the charge.
            InitiliazeDataContexts();
            InitializeSelectedItems();
        }

        private void RadComboBoxZoomTypesMenuItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var zoomMenuItem = radComboBoxZoomTypesMenuItems.SelectedItem as ChartZoomTypeMenuItem;
            
            // As with the grid combo, a null selection is marked handled and ignored.
            if (zoomMenuItem == null)
            {
                e.Handled = true;
                return;
            }

            ChartZoomTypeMenuItem.SetMenuItemAsSelected(zoomMenuItem, radComboBoxZoomTypesMenuItems.ItemsSource);
            ViewModel.BrarerixApp.AppAxisGlobalSettings.ChartZoomCategory = zoomMenuItem.ZoomType;
            ToolBarExportViewModel.ChartZoomCategory = zoomMenuItem.ZoomType;
        }

        private void RemoveRadChartSelectedMenuItem(ChartMenuItem menuItem)
        {
            if (radComboBoxSelectedItems.SelectedItems.Contains(menuItem))
            {
                radComboBoxSelectedItems.SelectedItems.Remove(menuItem);
            }
        }

        /// <summary>
        /// A DataContext change rebinds the three single-choice combos but leaves the toggle
        /// selection as it is.
        /// </summary>
        private void SeriesToolBarExportView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            InitiliazeDataContexts();
        }
        #endregion Methods 
    }
}

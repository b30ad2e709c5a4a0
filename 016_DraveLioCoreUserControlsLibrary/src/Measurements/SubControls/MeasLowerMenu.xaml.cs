/*
 * Code-behind for a material picker: a DataGrid of BrarerixMaterial items, narrowed by two search
 * boxes and a combo box, that writes the picked material into the current project's selected
 * charge as a new sensor. Typing in either box installs its own predicate (UserFilterById or
 * UserFilterByName) on the collection's default view, replacing the other, so only the most
 * recently edited box filters at a time. When the grid loads, the first sensor of the side chosen
 * by SensorLeftOrRightSelected supplies TempObject, and the row with the same Id is selected and
 * focused. Picking a row builds a sensor for that side and updates the charge and view model.
 */
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Model;
using DraveLio.Model.MessDaten;
using DraveLio.Model.Sensors;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace DraveLio.Core.UserControls.Library.Measurements.SubControls
{
    public partial class MeasLowerMenu : UserControl
    {
        /// <summary>
        /// Search mode copied from the combo box selection and read by UserFilterById to choose
        /// which number field is matched.
        /// </summary>
        private int IndexSearchBy;
        /// <summary>
        /// Cached from DataContext by InitViewModel; it stays null until a handler that calls
        /// InitViewModel runs, and OnInitializedDataContext and the row selection handler skip
        /// their work while it is null.
        /// </summary>
        private DraveLioProViewModel ViewModel;

        public MeasLowerMenu()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Set true only when the combo box raises Loaded, so selection changes before that record
        /// the mode without filtering.
        /// </summary>
        public bool IsControlLoaded { get; private set; }
        /// <summary>
        /// Registered without metadata, so it defaults to false; the row selection handler resets
        /// it to false, and the control's Loaded handler clears both search boxes only while it is
        /// true.
        /// </summary>
        public static readonly DependencyProperty IsTabItemChangedProperty = DependencyProperty.Register("IsTabItemChanged", typeof(bool), typeof(MeasLowerMenu));

        public bool IsTabItemChanged
        {
            get { return (bool)this.GetValue(IsTabItemChangedProperty); }
            set { this.SetValue(IsTabItemChangedProperty, value); }
        }

        public DataGrid MainBrarerixMaterial
        {
            get
            {
                return this.DataGridBrarerixMaterialIds;
            }
        }

        /// <summary>
        /// Returns the cell at a column index of a row, or null when the row is null or its cells
        /// presenter cannot be found even after forcing the row template; if the cell is not yet
        /// generated, the grid scrolls to it and retries, which requires column to be a valid index
        /// into dataGrid.Columns.
        /// </summary>
        public static DataGridCell GetCell(DataGrid dataGrid, DataGridRow rowContainer, int column)
        {
            if (rowContainer != null)
            {
                DataGridCellsPresenter presenter = MeasLowerMenu.FindVisualChild<DataGridCellsPresenter>(rowContainer);
                if (presenter == null)
                {
                    rowContainer.ApplyTemplate();
                    presenter = MeasLowerMenu.FindVisualChild<DataGridCellsPresenter>(rowContainer);
                }

                if (presenter != null)
                {
                    DataGridCell cell = presenter.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;
                    if (cell == null)
                    {
                        dataGrid.ScrollIntoView(rowContainer, dataGrid.Columns[column]);
                        cell = presenter.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;
                    }

                    return cell;
                }
            }

            return null;
        }

        /// <summary>
        /// Focuses the first cell of the row at rowIndex; nothing happens when that row has no
        /// generated container yet, for example when it is scrolled out of a virtualized grid.
        /// </summary>
        public static void SelectRowByIndex(DataGrid dataGrid, int rowIndex)
        {
            if (dataGrid.ItemContainerGenerator.ContainerFromIndex(rowIndex) is DataGridRow row)
            {
                DataGridCell cell = MeasLowerMenu.GetCell(dataGrid, row, 0);
                if (cell != null)
                {
                    cell.Focus();
                }
            }
        }

        /// <summary>
        /// Depth-first search of the visual tree that checks each child before descending into it
        /// and returns the first match of type T, or null when none exists.
        /// </summary>
        private static T FindVisualChild<T>(DependencyObject obj) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                if (child != null && child is T t)
                {
                    return t;
                }

                T childOfChild = MeasLowerMenu.FindVisualChild<T>(child);
                if (childOfChild != null)
                {
                    return childOfChild;
                }
            }

            return default(T);
        }

        private void comboxBoxSearchByGivenId_Loaded(object sender, RoutedEventArgs e)
        {
            // Any SelectionChanged raised by this assignment runs while IsControlLoaded is still
            // false, so it only stores the mode and does not filter.
            this.comboxBoxSearchByGivenId.SelectedIndex = 0;
            this.IsControlLoaded = true;
        }

        private void comboxBoxSearchByGivenId_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // 0 searches BrarerixMatIdx and 1 searches Id, matching the ComboBox item order Idx,
            // Id in the XAML. Reordering those items swaps the meaning.
            this.IndexSearchBy = this.comboxBoxSearchByGivenId.SelectedIndex;
            if (this.IsControlLoaded)
            {
                this.OnFilterHelperFcn();
            }
        }

        /// <summary>
        /// Clears the name search, resolves TempObject from the selected side's first sensor,
        /// preselects the matching row using the application-wide MainViewModel rather than
        /// DataContext, and refreshes the default view so the current filter is reapplied.
        /// </summary>
        private void DataGridBrarerixMaterialIds_Loaded(object sender, RoutedEventArgs e)
        {
            this.textSearchByName.Text = "";
            this.OnInitializedDataContext();

            DraveLioProViewModel viewmModelLoaded = AppDataContext.MainViewModel as DraveLioProViewModel;

            this.OnExecuteScrollAndFocusDataFrid(viewmModelLoaded, this.DataGridBrarerixMaterialIds);

            this.OnInitializedDataContext();

            if (this.DataGridBrarerixMaterialIds?.ItemsSource != null)
            {
                CollectionViewSource.GetDefaultView(this.DataGridBrarerixMaterialIds.ItemsSource).Refresh();
            }
        }

        /// <summary>
        /// The default view is shared by everything bound to the same collection, so its filter is
        /// removed here to leave the material list unfiltered once the grid is gone.
        /// </summary>
        private void DataGridBrarerixMaterialIds_Unloaded(object sender, RoutedEventArgs e)
        {
            CollectionView dataView = (CollectionView)CollectionViewSource.GetDefaultView(this.DataGridBrarerixMaterialIds.ItemsSource);
            if (dataView != null)
            {
                dataView.Filter = null;
            }
        }

        /// <summary>
        /// Makes UserFilterById the filter on the default view; this replaces the name filter if
        /// one was set, and does nothing unless the source is an ObservableCollection of
        /// BrarerixMaterial.
        /// </summary>
        private void FilterByMaterialID()
        {
            this.InitViewModel();
            if (this.DataGridBrarerixMaterialIds.ItemsSource is ObservableCollection<BrarerixMaterial> view)
            {
                this.DataGridBrarerixMaterialIds.ItemsSource = view;
                ((CollectionView)CollectionViewSource.GetDefaultView(this.DataGridBrarerixMaterialIds.ItemsSource)).Filter = this.UserFilterById;
            }
        }

        /// <summary>
        /// Same as FilterByMaterialID but installs UserFilterByName, replacing the id filter.
        /// </summary>
        private void FilterByMaterialName()
        {
            this.InitViewModel();
            if (this.DataGridBrarerixMaterialIds.ItemsSource is ObservableCollection<BrarerixMaterial> view)
            {
                this.DataGridBrarerixMaterialIds.ItemsSource = view;
                ((CollectionView)CollectionViewSource.GetDefaultView(this.DataGridBrarerixMaterialIds.ItemsSource)).Filter = this.UserFilterByName;
            }
        }

        private void InitViewModel()
        {
            if (this.ViewModel == null)
            {
                this.ViewModel = this.DataContext as DraveLioProViewModel;
            }
        }

        /// <summary>
        /// Applies the selected grid row to the current project: the material becomes TempObject
        /// and, for the side picked in SensorLeftOrRightSelected, a new sensor is built from it and
        /// installed on the selected charge.
        /// </summary>
        private void listviewBrarerixMaterialID_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.InitViewModel();
            this.IsTabItemChanged = false;

            BrarerixMaterial material = (sender as DataGrid).SelectedItem as BrarerixMaterial;
            if (this.ViewModel != null)
            {
                // TempObject is written even when the selection is cleared, so it becomes null
                // then.
                this.ViewModel.TempObject = material;
            }
            if (material != null)
            {
                // Without a view model, application or current project there is nothing to update,
                // so the side-specific work and the border tags are skipped.
                if (this.ViewModel == null || this.ViewModel.BrarerixApp == null || this.ViewModel.BrarerixApp.CurrentProject == null)
                {
                    return;
                }

                ABrarerixProject project = this.ViewModel.BrarerixApp.CurrentProject;
                // Re-selects the project's selected charge; when none exists, a default charge is
                // selected so the sensor below has a target.
                project?.SetCurrentChargeAsSelected(project?.SelectedCharge);
                if (project?.SelectedCharge == null)
                {
                    project?.SetDefaultSelectedCharge();
                }

                // The first sensor maps to the left axis, the second to the right axis.
                if (this.ViewModel.SensorLeftOrRightSelected == ESensorLeftOrRightSelect.ESensorFirst)
                {
                    ASensor sensor = new ConverterESondeTypeToSensorObject().ConvertSensorEnumToObject(material, Interfaces.V1.Enums.ESensorSide.SensorOnLeftSide);
                    sensor.Material = material;
                    // The temperature compensation and air flow settings are read from the
                    // charge's JSON configuration into the new sensor only on this left-side path.
                    DraveLio.Model.MessDaten.DataExtractionHelper.OnExtractTemperatureCompensation(project?.SelectedCharge?.ChargeFileConfigData?.JsonConfig, sensor);
                    DraveLio.Model.MessDaten.DataExtractionHelper.OnExtractSensorAirFlowProperties(project?.SelectedCharge?.ChargeFileConfigData?.JsonConfig, sensor);
                    project?.SelectedCharge?.SetSensorOnLeftAxis(sensor);
                    // Clearing before adding leaves the new sensor as the single entry in the
                    // first channel's list, which OnInitializedDataContext and
                    // OnExecuteScrollAndFocusDataFrid later read at index 0.
                    project.SelectedCharge?.SensorListFirstMessKanal.Clear();
                    project.SelectedCharge?.AddSensorOnListPosition(sensor, Interfaces.V1.Enums.ESensorSide.SensorOnLeftSide);

                    if (project.SelectedCharge != null)
                    {
                        project.SelectedCharge.CustomMaterialNameFirstSensor = "update";
                        project.SelectedCharge.CustomMaterialNameSecondSensor = "update";
                        project.SelectedCharge.SensorFirstMessKanal.Material = material;
                        // The order number is looked up from the first channel sensor after its
                        // material has been set.
                        this.ViewModel.SelectedBestellNummer = BestellNummerService.Instance.FindBestellNummberBySondeTyp(project.SelectedCharge.SensorFirstMessKanal);
                        this.ViewModel.ActualSelectedSensor = this.ViewModel.BrarerixApp.CurrentProject.SelectedCharge.SensorFirstMessKanal;
                        project.SelectedCharge.ImagePathMaterial = "Dummy Setting";
                        project.SelectedCharge.SensorRefFirstOrSecondMessKanal = project.SelectedCharge.SensorFirstMessKanal;
                        sensor?.SetSensorLocation(Interfaces.V1.Enums.ESensorSide.SensorOnLeftSide);
                        // This later assignment replaces the one two lines above, so the reference
                        // ends up on the newly built sensor.
                        project.SelectedCharge.SensorRefFirstOrSecondMessKanal = sensor;
                    }
                }
                else if (this.ViewModel.SensorLeftOrRightSelected == ESensorLeftOrRightSelect.ESensorSecond)
                {
                    ASensor sensor = new ConverterESondeTypeToSensorObject().ConvertSensorEnumToObject(material, Interfaces.V1.Enums.ESensorSide.SensorOnRightSide);
                    sensor.Material = material;
                    // The right-side path mirrors the left one with the second channel list and
                    // right axis, without the JSON configuration extraction.
                    project.SelectedCharge.SetSensorOnRightAxis(sensor);
                    project.SelectedCharge?.SensorListSecondMessKanal.Clear();
                    project?.SelectedCharge?.AddSensorOnListPosition(sensor, Interfaces.V1.Enums.ESensorSide.SensorOnRightSide);

                    if (project?.SelectedCharge != null)
                    {
                        project.SelectedCharge.CustomMaterialNameFirstSensor = "update";
                        project.SelectedCharge.CustomMaterialNameSecondSensor = "update";
                        project.SelectedCharge.SensorSecondMessKanal.Material = material;
                        this.ViewModel.ActualSelectedSensor = this.ViewModel.BrarerixApp.CurrentProject.SelectedCharge.SensorSecondMessKanal;
                        this.ViewModel.SelectedBestellNummer = BestellNummerService.Instance.FindBestellNummberBySondeTyp(project.SelectedCharge.SensorSecondMessKanal);
                        sensor?.SetSensorLocation(Interfaces.V1.Enums.ESensorSide.SensorOnRightSide);
                        project.SelectedCharge.SensorRefFirstOrSecondMessKanal = sensor;
                    }
                }

                // The two borders carry the picked material's Sorte and Id in their Tag
                // properties.
                this.borderSelectedMaterialName.Tag = material.Sorte;
                this.borderSelectedMaterialID.Tag = material.Id;
            }
        }

        /// <summary>
        /// Derives TempObject from the first sensor in the selected side's channel list, then
        /// selects and focuses the grid row whose material Id equals TempObject's Id; when the list
        /// is empty, any TempObject already set is used instead.
        /// </summary>
        private void OnExecuteScrollAndFocusDataFrid(DraveLioProViewModel ViewModel, DataGrid dataGrid)
        {
            ABrarerixCharge item = ViewModel?.SelectedCharge;

            if (ViewModel.SensorLeftOrRightSelected == ESensorLeftOrRightSelect.ESensorFirst)
            {
                if (item?.SensorListFirstMessKanal?.Count > 0)
                {
                    ViewModel.TempObject = item?.SensorListFirstMessKanal[0].Material;
                    ViewModel.BrarerixApp.CurrentProject.SelectedCharge.SensorRefFirstOrSecondMessKanal = item?.SensorListFirstMessKanal[0];
                }
            }
            else if (ViewModel.SensorLeftOrRightSelected == ESensorLeftOrRightSelect.ESensorSecond)
            {
                if (item?.SensorListSecondMessKanal?.Count > 0)
                {
                    ViewModel.TempObject = item?.SensorListSecondMessKanal[0].Material;
                    ViewModel.BrarerixApp.CurrentProject.SelectedCharge.SensorRefFirstOrSecondMessKanal = item?.SensorListSecondMessKanal[0];
                }
            }

            // Only ObservableCollection<BrarerixMaterial> sources are searched; any other source
            // skips the preselection.
            var items = dataGrid.ItemsSource as ObservableCollection<BrarerixMaterial>;
            var mat = ViewModel.TempObject as ABrarerixMaterial;

            if (items == null)
            {
                return;
            }

            // Find the index of the Material
            int rowIndex = -1;

            if (mat != null)
            {
                // Linear scan that stops at the first row with an equal Id, so with duplicate Ids
                // the earliest row wins.
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i].Id == mat.Id)
                    {
                        rowIndex = i;
                        break;
                    }
                }
            }

            // If the Material is found, focus on it
            if (rowIndex != -1)
            {
                // SelectedIndex selects the row even when it is not realized, while
                // SelectRowByIndex can only focus a row whose container exists.
                dataGrid.SelectedIndex = rowIndex;
                MeasLowerMenu.SelectRowByIndex(dataGrid, rowIndex);
            }
        }

        /// <summary>
        /// Used by the id box and the combo box: reinstalls the id predicate and refreshes so it
        /// runs against the current text and search mode.
        /// </summary>
        private void OnFilterHelperFcn()
        {
            this.FilterByMaterialID();
            CollectionViewSource.GetDefaultView(this.DataGridBrarerixMaterialIds.ItemsSource).Refresh();
        }

        /// <summary>
        /// Same side-based lookup as OnExecuteScrollAndFocusDataFrid without the row selection,
        /// working on the cached view model and doing nothing until InitViewModel has set it.
        /// </summary>
        private void OnInitializedDataContext()
        {
            if (this.ViewModel == null)
            {
                return;
            }

            ABrarerixCharge item = this.ViewModel?.SelectedCharge;

            // define here selected sensor side SensorFirst -> Left, SensorSecond -> Right
            if (this.ViewModel.SensorLeftOrRightSelected == ESensorLeftOrRightSelect.ESensorFirst)
            {
                if (item?.SensorListFirstMessKanal?.Count > 0)
                {
                    this.ViewModel.TempObject = item?.SensorListFirstMessKanal[0].Material;
                    this.ViewModel.BrarerixApp.CurrentProject.SelectedCharge.SensorRefFirstOrSecondMessKanal = item?.SensorListFirstMessKanal[0];
                    return;
                }
            }
            else if (this.ViewModel.SensorLeftOrRightSelected == ESensorLeftOrRightSelect.ESensorSecond)
            {
                if (item?.SensorListSecondMessKanal?.Count > 0)
                {
                    this.ViewModel.TempObject = item?.SensorListSecondMessKanal[0].Material;
                    this.ViewModel.BrarerixApp.CurrentProject.SelectedCharge.SensorRefFirstOrSecondMessKanal = item?.SensorListSecondMessKanal[0];
                }
            }
        }

        private void textSearchByMaterialID_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.OnFilterHelperFcn();
        }

        /// <summary>
        /// Installs the name predicate and refreshes the view so the new text is applied.
        /// </summary>
        private void textSearchByName_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.FilterByMaterialName();
            CollectionViewSource.GetDefaultView(this.DataGridBrarerixMaterialIds.ItemsSource).Refresh();
        }

        private void userctrMeasurLowMenu_Loaded(object sender, RoutedEventArgs e)
        {
            this.InitViewModel();
            if (this.IsTabItemChanged)
            {
                this.textSearchByName.Text = "";
                this.textSearchByMaterialID.Text = "";
            }
        }

        /// <summary>
        /// Keeps an item when the id box is empty or not an integer; otherwise the text is parsed
        /// and formatted again before a substring match, so "007" searches for "7", and with mode 0
        /// a BrarerixMatIdx of 170 matches, while "12" in mode 1 matches Ids 12, 312 and 1205.
        /// </summary>
        private bool UserFilterById(object item)
        {
            if (string.IsNullOrEmpty(this.textSearchByMaterialID.Text))
            {
                return true;
            }

            if (!int.TryParse(this.textSearchByMaterialID.Text, out int resultInt))
            {
                return true;
            }

            // brarerix material idx
            if (this.IndexSearchBy == 0)
            {
                string searchInt = resultInt.ToString();
                return ((item as BrarerixMaterial).BrarerixMatIdx.ToString().Contains(searchInt));
            }

            // brarerix material id
            if (this.IndexSearchBy == 1)
            {
                string searchInt = resultInt.ToString();
                return ((item as BrarerixMaterial).Id.ToString().Contains(searchInt));
            }

            return true;
        }

        /// <summary>
        /// Keeps every item when the name box is empty; otherwise keeps items whose Sorte contains
        /// the text, ignoring case, so "ab" matches "xAby".
        /// </summary>
        private bool UserFilterByName(object item)
        {
            return string.IsNullOrEmpty(this.textSearchByName.Text) ? true : (item as BrarerixMaterial).Sorte.IndexOf(this.textSearchByName.Text, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}

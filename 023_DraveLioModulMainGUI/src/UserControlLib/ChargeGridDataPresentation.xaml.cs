/*
 * Code-behind for a WPF user control that lists a charge's measurement series in a data grid and,
 * beside it, shows a grid built from the selected charge's image resource. Loaded handlers take
 * the view model from DataContext, flag the first series for grid measurement, and subscribe to
 * the report service's MessReiheSelected and the app's ChargeImageUpdated events. Checkbox clicks
 * and report selections go through ReDrawBarColors into DatagridMessdatenSelectionChanged. That
 * method sets the selection flags and reference sensor on the charge, publishes
 * ChargeImageSelected, and rebuilds the image through UpdateFlipViewContent. These three methods
 * each wrap their work in the shared busy indicator.
 */
using System.Linq;
using System.Windows.Controls;
using DraveLio.Extension.Utilities;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.AppEvents;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Model;
using DraveLio.UIs.Interfaces;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    ///     Interaktionslogik für ChargeGridDataPresentation.xaml
    /// </summary>
    public partial class ChargeGridDataPresentation
    {
        /// <summary>
        /// Resolved on every Loaded of the control; the MessReiheSelected handler below is added
        /// only on the first load.
        /// </summary>
        private IDraveLioReportService _dialogReportService;
        /// <summary>
        /// Keeps the MessReiheSelected handler from being added again on a later Loaded, which
        /// would otherwise add one more redraw per reload.
        /// </summary>
        private bool _mIsMessReiheSubscribed;
        /// <summary>
        /// Holds the grid most recently built by the converter and placed in
        /// borderDataGridPresentation.
        /// </summary>
        private Grid _mGridImage;
        /// <summary>
        /// Set only by controlDataGrid_Loaded; until then flip view selection changes publish
        /// nothing.
        /// </summary>
        private bool _mIsAlreadyLaoded;
        /// <summary>
        /// Filled lazily from DataContext by InitDataContent and kept once set, so later
        /// DataContext changes do not replace it.
        /// </summary>
        private DraveLioProViewModel _viewModel;

        public ChargeGridDataPresentation()
        {
            InitializeComponent();
        }

        private void borderMeasurementObjectImage_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Only the first loaded border is stored in the shared DialogViewsState; later
            // instances leave the earlier one in place.
            if (DialogViewsState.BorderGridMeasurementDataGridUI == null)
            {
                DialogViewsState.BorderGridMeasurementDataGridUI = borderMeasurementObjectImage;
            }
        }

        private void chargeGridDataDarstellung_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            _dialogReportService = DialogIoc.Instance.Resolve<IDraveLioReportService>();

            // Any null link in this chain leaves list null, and the default selection below is
            // skipped.
            var list = _viewModel?.SelectedCharge?.ChargeFileCsvData?.ListeMessReihen;

            if (list != null && list.Count > 0)
            {
                list[0].IsSelectedForGridMeasurement = true;
                // The redraw uses the first series whose IsSelected is true, which need not be
                // list[0] just flagged above.
                var defaultMessreihe = list.FirstOrDefault(item => item.IsSelected);
                if (defaultMessreihe != null)
                {
                    ReDrawBarColors(true, defaultMessreihe);
                }
            }

            try
            {
                // Failures here are logged rather than thrown, so the subscription below is still
                // made.
                UpdateFlipViewContent();
            }
            catch (System.Exception caughtError)
            {
                BrarerixLogger.LogBook.LogEntry("grid_data(2020(DEV1)", caughtError, "");
            }

            if (_mIsMessReiheSubscribed == false)
            {
            _mIsMessReiheSubscribed = true;
            _dialogReportService.MessReiheSelected += (senderObj, args) =>
                                                      {
                                                          // The event may arrive off the UI thread; the redraw
                                                          // touches controls, so in that case it is queued to
                                                          // the UI dispatcher. A MessReihe of another type
                                                          // becomes null and no selection change is made.
                                                          if (AppDataContext.IsCallingThreadInBackGround())
                                                          {
                                                              AppDataContext.BeginInvoke(new System.Action(() =>
                                                                                                           {
                                                                                                               ReDrawBarColors(true,
                                                                                                                   args
                                                                                                                       .MessReihe as
                                                                                                                       ABrarerixMessReihe);
                                                                                                           }));
                                                          }
                                                          else
                                                          {
                                                              ReDrawBarColors(true,
                                                                  args.MessReihe as ABrarerixMessReihe);
                                                          }
                                                      };
            }
        }

        private void CheckBox_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            var currentCheckBox = sender as CheckBox;
            // Expects a two-state CheckBox, because IsChecked.Value needs a non-null value.
            var isItemChecked = currentCheckBox.IsChecked.Value;

            var selectedMessreihe = currentCheckBox.DataContext as ABrarerixMessReihe;

            ReDrawBarColors(isItemChecked, selectedMessreihe);
        }

        private void controlDataGrid_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // Rebuilds the image, but InitDataContent keeps an already stored view model even if
            // the new DataContext differs.
            UpdateFlipViewContent();
        }

        private void controlDataGrid_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            _mIsAlreadyLaoded = true;
            InitDataContent();
            InitializesLinearBrushes();
            // Removing before adding keeps exactly one subscription, however many times the grid
            // is loaded.
            AppDataContext.Events.ChargeImageUpdated -= Events_ChargeImageUpdated;
            AppDataContext.Events.ChargeImageUpdated += Events_ChargeImageUpdated;
        }

        private void customTickbar_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Only the frequency is set here; minimum and maximum come from
            // InitializeTickbarFrequencies.
            var tickFreq = _viewModel?.BrarerixApp?.CurrentProject?.SelectedCharge?.RasterMessungTickFrequency;

            if (tickFreq != null)
            {
                customTickbar.TickFrequency = tickFreq.Value;
            }
        }

        private void DatagridMessdatenSelectionChanged(ABrarerixMessReihe selectedMessReihe, DataGrid datagrid, bool isChecked)
        {
            // Without a view model, this call only tries to fetch one, and the selection is not
            // applied until the next call.
            if (_viewModel == null)
            {
                InitDataContent();
                return;
            }

            var charge = _viewModel?.BrarerixApp?.CurrentProject?.SelectedCharge;

            if (charge == null || selectedMessReihe == null)
            {
                return;
            }

            DialogViewsState.EnableRadBusyIndicator();

            // The reference sensor becomes the first selected row's sensor, then the clicked row's
            // sensor if that row is selected. Example: rows A selected, B unselected, C selected;
            // clicking C ends with C's sensor, clicking B keeps A's.
            var isSensorFound = false;
            var unSelectedCounter = 0;

            foreach (var item in datagrid.Items)
            {
                // Every row item must be an ABrarerixMessReihe; its properties are read without a
                // null check.
                var messreihe = item as ABrarerixMessReihe;

                if (messreihe.IsSelected == false)
                {
                    unSelectedCounter++;
                }

                if (isSensorFound == false)
                {
                    if (messreihe.IsSelected)
                    {
                        charge.SensorRefFirstOrSecondMessKanal = messreihe.Sensor;
                        isSensorFound = true;
                    }
                }

                if (messreihe.Equals(selectedMessReihe))
                {
                    if (messreihe.IsSelected)
                    {
                        charge.SensorRefFirstOrSecondMessKanal = messreihe.Sensor;
                    }
                }
            }

            // ListeMessReihen must be non-null, because count.Value is read below when unchecking.
            var count = charge?.ChargeFileCsvData?.ListeMessReihen?.Count;

            // On uncheck, the selected series with the highest index alone keeps the grid flag.
            // Example: four series with 0 and 2 selected leave only index 2 flagged. If none is
            // selected, the flags stay unchanged.
            if (isChecked == false)
            {
                var firstSelectedIndex = -1;

                for (var i = count.Value - 1; i >= 0; i--)
                {
                    if (charge.ChargeFileCsvData.ListeMessReihen[i].IsSelected)
                    {
                        firstSelectedIndex = i;
                        charge.ChargeFileCsvData.ListeMessReihen[i].IsSelectedForGridMeasurement = true;
                        break;
                    }
                }

                if (firstSelectedIndex >= 0)
                {
                    for (var i = count.Value - 1; i >= 0; i--)
                    {
                        if (i != firstSelectedIndex)
                        {
                            charge.ChargeFileCsvData.ListeMessReihen[i].IsSelectedForGridMeasurement = false;
                        }
                    }
                }
            }
            else
            {
                // On check, the clicked series alone gets the grid flag.
                foreach (var item in charge.ChargeFileCsvData.ListeMessReihen)
                {
                    if (item.Equals(selectedMessReihe))
                    {
                        item.IsSelectedForGridMeasurement = true;
                    }
                    else
                    {
                        item.IsSelectedForGridMeasurement = false;
                    }
                }
            }

            charge.ChargeFileCsvData.SelectedMessReihe = selectedMessReihe;
            // SensorRefFirstOrSecondMessKanal must be non-null here; if no row was selected, it
            // keeps its earlier value. It is marked selected, then reset when every row is
            // unselected, e.g. three rows with a counter of three.
            charge.SensorRefFirstOrSecondMessKanal.IsSelected = true;

            if (unSelectedCounter == datagrid.Items.Count)
            {
                charge.SensorRefFirstOrSecondMessKanal.IsSelected = false;
            }

            // The event is published before the image is rebuilt, then the label and title
            // placeholders are set.
            AppDataContext.Events.PublishChargeImageSelected();
            UpdateFlipViewContent();

            UpdateGridLabelPropeties();

            DialogViewsState.DisableRadBusyIndicator();
        }

        private void Events_ChargeImageUpdated(object sender, ChargeImageEventArgs e)
        {
            UpdateFlipViewContent();
        }

        private void flipviewControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            LoadImageToFlipView();
        }

        private void flipviewControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Exceptions from the selection handling are logged so they do not leave this
                // event handler.
                FlipViewControlSelectionChangedEventHandler();
            }
            catch (System.Exception caughtError)
            {
                BrarerixLogger.LogBook.LogEntry("flipview_selection(2020(DEV1)", caughtError, "");
            }
        }

        private void FlipViewControlSelectionChangedEventHandler()
        {
            // Publishes only after controlDataGrid has loaded and the selected charge has an image
            // resource list.
            if (_mIsAlreadyLaoded)
            {
                if (_viewModel?.CurrentProject?.SelectedCharge?.ListeOfImageResources == null)
                {
                    return;
                }

                AppDataContext.Events.PublishChargeImageSelected();
            }
        }

        private void groupBoxMessObject_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Stores the measurement border in shared state before the menu opens, and asks WPF to
            // re-check command CanExecute so the menu items reflect it.
            DialogViewsState.RasterMessungZwischenAblage = borderMeasurementObjectImage;
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
        }

        private void InitDataContent()
        {
            if (_viewModel == null)
            {
                // If DataContext is not a DraveLioProViewModel, the field stays null and the cast
                // is retried on the next call.
                _viewModel = DataContext as DraveLioProViewModel;
            }
        }

        private void InitializesLinearBrushes()
        {
            DialogViewsState.UpdateBorderBackground(borderMeasurementColorHeat);
        }

        private void InitializeTickbarFrequencies()
        {
            if (_viewModel?.BrarerixApp?.CurrentProject?.SelectedCharge != null)
            {
                customTickbar.Minimum = _viewModel.BrarerixApp.CurrentProject.SelectedCharge.StartColorValueRasterMessung;
                customTickbar.Maximum = _viewModel.BrarerixApp.CurrentProject.SelectedCharge.EndColorValueRasterMessung;
                customTickbar.TickFrequency = _viewModel.BrarerixApp.CurrentProject.SelectedCharge.RasterMessungTickFrequency;
            }
        }

        private void LoadImageToFlipView()
        {
            try
            {
                // Only the view model lookup runs here; the image itself is built by
                // UpdateFlipViewContent.
                InitDataContent();
            }
            catch (System.Exception caughtError)
            {
                BrarerixLogger.LogBook.LogEntry("load_images(007DEV1)", caughtError, "");
            }
        }

        /// <summary>
        ///     Setzt den Eigenschaft IsSelected korrekt für die ausgewählten Reihe-Objekten der Datagrid
        /// </summary>
        /// <param name="isItemChecked"></param>
        /// <param name="selectedMessreihe"></param>
        private void ReDrawBarColors(bool isItemChecked, ABrarerixMessReihe selectedMessreihe)
        {
            DialogViewsState.EnableRadBusyIndicator();

            {
                if (selectedMessreihe != null)
                {
                    DatagridMessdatenSelectionChanged(selectedMessreihe, datagridMessDaten, isItemChecked);
                }

                if (_viewModel?.BrarerixApp?.CurrentProject != null)
                {
                    // When the series was unchecked, the label is cleared here.
                    if (isItemChecked == false)
                    {
                        // The selection update above has just set this label to the placeholder
                        // through UpdateGridLabelPropeties; unchecking then replaces it with an
                        // empty string.
                        _viewModel.BrarerixApp.CurrentProject.CustomLabelGridData = "";
                    }
                }
            }

            DialogViewsState.DisableRadBusyIndicator();
        }

        private void UpdateGridLabelPropeties()
        {
            if (_viewModel != null && _viewModel.BrarerixApp != null && _viewModel.BrarerixApp.CurrentProject != null)
            {
                //Diese Anweisung muss unbedingd so bleiben
                _viewModel.BrarerixApp.CurrentProject.CustomLabelGridData = "DUMMY_UPDATE";
                // Both properties get the same placeholder on every call, even when it is
                // unchanged.
                _viewModel.BrarerixApp.CurrentProject.CustomTitleGridData = "DUMMY_UPDATE";
            }
        }

        public void UpdateFlipViewContent()
        {
            DialogViewsState.EnableRadBusyIndicator();

            InitDataContent();

            if (_viewModel?.BrarerixApp?.CurrentProject?.SelectedCharge != null)
            {
                var resource = _viewModel.BrarerixApp.CurrentProject.SelectedCharge.SelectedImageMessObjectBild;

                // The old grid is detached before the new one is built and attached.
                borderDataGridPresentation.Child = null;

                // The converter receives the image resource as value and the view model as
                // parameter, and its result must be a Grid for this cast.
                _mGridImage = (Grid)new ConverterBorderContentGrid().Convert(resource, null, _viewModel, null);

                _mGridImage.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                _mGridImage.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;

                borderDataGridPresentation.Child = _mGridImage;
                InitializesLinearBrushes();
            }

            // Labels and tickbar run even without a selected charge; the tickbar only changes when
            // a charge exists.
            UpdateGridLabelPropeties();
            InitializeTickbarFrequencies();

            DialogViewsState.DisableRadBusyIndicator();
        }
    }
}

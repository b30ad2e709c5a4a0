/*
 * Shows the charge-unit area and keeps its metric and imperial borders matched to the unit system
 * of the main view model. Setup waits for Loaded: the control resolves the main view model,
 * creates ChargePropertiesViewModel, binds it and applies the unit system once. It then follows
 * unit-system changes and the selection of the main tab control. When the charge-data tab is
 * selected, the project border and the unit grid are shown; otherwise they are hidden. A
 * double-click on the border runs a view-model command that asks the settings service to update
 * the measurement system.
 */
using DraveLio.Extension.ViewModel;
using DraveLio.Extension.Utilities;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Model;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Services;
using DraveLio.UIs.Interfaces.Views;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace DraveLio.Core.UserControls.Library.Measurements
{
    public partial class ChargeProperties : UserControl
    {
        /// <summary>
        /// Set only in the Loaded handler, so it is null until the control has loaded.
        /// </summary>
        private DraveLioProViewModel MainViewModel;

        public ChargeProperties()
        {
            this.InitializeComponent();
            this.Loaded += (sender, args) =>
            {
                // The next line dereferences the result, so the registered IDraveLioProViewModel
                // must be a DraveLioProViewModel.
                this.MainViewModel = DialogIoc.Instance.Resolve<DraveLio.Interfaces.V1.ViewModels.IDraveLioProViewModel>() as DraveLioProViewModel;
                this.ViewModel = new ChargePropertiesViewModel(this.MainViewModel.BrarerixApp);
                this.DataContext = this.ViewModel;
                // ViewModel is assigned just above, so the null check inside
                // UpdateImperialSystemViews passes whenever BrarerixApp is non-null.
                this.UpdateImperialSystemViews();
                this.MainViewModel.UnitSytemChanged += (sender02, args02) =>
                {
                    this.UpdateImperialSystemViews();
                };
                // On each selection change, the newly selected tab's border is reset to a 1-pixel
                // gray line before the charge-data check decides what is visible.
                DialogViewsState.CH17Views.TabControlMainUI.SelectionChanged += (senderObj, eventArgs) =>
                {
                    CloseableBrarerixTabItem selTabItem = DialogViewsState.CH17Views.TabControlMainUI?.SelectedItem as CloseableBrarerixTabItem;
                    // Returns when the selection is cleared or the selected item is not a
                    // CloseableBrarerixTabItem.
                    if (selTabItem == null) return;
                    selTabItem.BorderBrush = Brushes.Gray;
                    selTabItem.BorderThickness = new Thickness(1.0);
                    if (this.CloseableTabItemService.IsSelectedTabItemChargeData(selTabItem))
                    {
                        DialogViewsState.CH17Views.SetProjectBorderUIVisibility(Visibility.Visible);
                        // Only this branch touches the busy indicator, and it only ever sets it to
                        // visible.
                        DialogViewsState.RadBusyIndicator.Visibility = Visibility.Visible;
                        this.gridDisplayChargeUnit.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        DialogViewsState.CH17Views.SetProjectBorderUIVisibility(Visibility.Hidden);
                        this.gridDisplayChargeUnit.Visibility = Visibility.Hidden;
                    }
                };
            };
        }

        /// <summary>
        /// Resolved from the container again on every access.
        /// </summary>
        public ICloseableTabItemService CloseableTabItemService => DialogIoc.Instance.Resolve<ICloseableTabItemService>();

        public ChargePropertiesViewModel ViewModel { get; private set; }

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only a double-click runs the command; single clicks and ClickCount 3 are ignored.
            if (e.ClickCount == 2)
            {
                this.ViewModel.MouseLeftButtonDownCommand.Execute(null);
            }
        }

        private void UpdateImperialSystemViews()
        {
            // Before Loaded both ViewModel and MainViewModel are null, so calls made then change
            // nothing.
            if (this.ViewModel?.BrarerixApp != null)
            {
                // Update visibility of borders based on selected measurement system
                this.borderMetricSystem.Visibility = (Visibility)new ConverterSelectedMetricSystem()
                    .Convert(this.MainViewModel.CurrentUsedMeasurementSystem, null, "METRIC_SYSTEM", null);
                // Uses the same converter and input as the metric border; only the parameter
                // string differs, so the converter decides which of the two borders is shown.
                this.borderImperialUnitSystem.Visibility = (Visibility)new ConverterSelectedMetricSystem()
                    .Convert(this.MainViewModel.CurrentUsedMeasurementSystem, null, "IMPERIAL_SYSTEM", null);
            }
        }
    }

    public class ChargePropertiesViewModel : DraveLio.Interfaces.V1.ViewModels.BindableBase
    {
        public ChargePropertiesViewModel(ABrarerixApplication brarerixApp)
        {
            this.BrarerixApp = brarerixApp;
            // The can-execute predicate always returns true, so the command is always enabled.
            this.MouseLeftButtonDownCommand = new DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand(this.ExecuteMouseLeftButtonDownCommand, p => true);
        }

        public ABrarerixApplication BrarerixApp { get; }

        public DraveLio.Interfaces.V1.ViewModels.BrarerixDelegateCommand MouseLeftButtonDownCommand { get; }

        /// <summary>
        /// Ignores its parameter and resolves the settings service anew on each run.
        /// </summary>
        private void ExecuteMouseLeftButtonDownCommand(Object obj)
        {
            var dialogSettingsService = DialogIoc.Instance.Resolve<IDraveLioSettingsService>();
            dialogSettingsService.UpdateDialogProMeasurementSystem();
        }
    }
}

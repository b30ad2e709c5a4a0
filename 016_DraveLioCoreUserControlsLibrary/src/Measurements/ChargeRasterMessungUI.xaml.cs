/*
 * Sets the visibility, enabled state and opacity of the charge raster view from the selected
 * charge, and switches the main tab control to match a charge's display mode. The view model
 * listens for charge-selected, project-selected and selection-handled events. Each event feeds the
 * relevant charge into UpdateRasterMessungUIVisibility, which moves work onto the UI thread when
 * it is called from a background thread and then runs three converters. A display-mode command
 * sets a mode on every charge of the current project and refreshes the details view. The
 * display-mode-changed event is passed to DataViewDisplayModeHandlerMethods, which selects the tab
 * item whose type matches the selected charge's mode. The two mode labels hide when the main
 * window becomes narrow.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DraveLio.Extension.Utilities;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.AppEvents;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Events;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Views;

namespace DraveLio.Core.UserControls.Library.Measurements
{
    public partial class ChargeRasterMessungUI : UserControl
    {
        /// <summary>
        /// Created in the constructor; UpdateVisibility forwards to it.
        /// </summary>
        private ChargeRasterMessungUIViewModel m_chargeRasterVM;
        public ChargeRasterMessungUI()
        {
            this.InitializeComponent();
            // Resolved at construction rather than on Loaded, so the main view model must already
            // be registered, and be a DraveLioProViewModel, before this control is created.
            DraveLioProViewModel viewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
            this.m_chargeRasterVM = new ChargeRasterMessungUIViewModel(this, viewModel.BrarerixApp);
            this.DataContext = this.m_chargeRasterVM;

            // A width of exactly 1390 collapses both labels and 1391 shows them; Collapsed also
            // frees their layout space.
            this.DialogService.SizeChanged += (sender, args) => //on Resize Main Window
            {
                if (args.ActualWidth <= 1390)
                {
                    this.textChargeSettingsViewMode.Visibility = Visibility.Collapsed;
                    this.textChargeTableViewMode.Visibility = Visibility.Collapsed;
                }
                else
                {
                    this.textChargeSettingsViewMode.Visibility = Visibility.Visible;
                    this.textChargeTableViewMode.Visibility = Visibility.Visible;
                }
            };
        }

        public IDraveLioState DialogService => DialogIoc.Instance.Resolve<IDraveLioState>();

        /// <summary>
        /// Re-evaluates the control against the current project's selected charge on demand.
        /// </summary>
        public void UpdateVisibility()
        {
            m_chargeRasterVM.UpdateUISelectedProject();
        }
    }

    public class ChargeRasterMessungUIViewModel : BindableBase
    {
        /// <summary>
        /// ChargeGridView is assigned before SubscribeEvents, which matters because SubscribeEvents
        /// makes an immediate visibility update that writes to ChargeGridView.
        /// </summary>
        public ChargeRasterMessungUIViewModel(ChargeRasterMessungUI userControl, ABrarerixApplication brarerixApp)
        {
            this.ChargeGridView = userControl;
            this.BrarerixApp = brarerixApp;
            this.ChargeDisplayModeSelectedCommand = new BrarerixDelegateCommand(this.ExecuteChargeDisplayModeSelectedCommand, p => true);
            LoadedCommand = new BrarerixDelegateCommand(this.ExecuteLoadedCommand, p => true);

            // Copies the event's flag into the bindable property.
            DialogIoc.Instance.Resolve<IDraveLioProGlobalEventsService>().MainWindowSizeMinimumReached += (senderArgs, eventArgs) =>
            {
                this.IsMenuToolBarAboveThreshold = eventArgs.IsMenuToolBarAboveThreshold;
            };
            this.SubscribeEvents();
        }

        // Commands
        public BrarerixDelegateCommand ChargeDisplayModeSelectedCommand { get; }

        /// <summary>
        /// "CHARGE_CONFIG" selects CONFIG_MODE and "EDATAGRID_GRIDMODE_DISPLAY" selects
        /// GRID_UI_MODE_DISPLAY; any other value, including null, changes no mode but still
        /// refreshes the details below.
        /// </summary>
        private void ExecuteChargeDisplayModeSelectedCommand(Object obj)
        {
            string mode = obj as string;
            if (mode == "CHARGE_CONFIG")
            {
                // CurrentProject is dereferenced without a check, so a current project must exist
                // when the command runs.
                BrarerixApp.CurrentProject.SetDisplayModeForAllCharges(EDataDisplayMode.CONFIG_MODE);
            }
            else if (mode == "EDATAGRID_GRIDMODE_DISPLAY")
            {
                BrarerixApp.CurrentProject.SetDisplayModeForAllCharges(EDataDisplayMode.GRID_UI_MODE_DISPLAY);
            }
            IAppMeasurementDataDisplayService messDataDisplayService = DialogIoc.Instance.Resolve<IAppMeasurementDataDisplayService>();
            messDataDisplayService.ShowSelectedChargeMessdatenDetails();
        }

        public ChargeRasterMessungUI ChargeGridView { get; }
        public ABrarerixApplication BrarerixApp { get; }

        /// <summary>
        /// Starts as true until the first MainWindowSizeMinimumReached event supplies a value.
        /// </summary>
        private bool m_IsMenuToolBarAboveThreshold = true;
        public bool IsMenuToolBarAboveThreshold
        {
            get => this.m_IsMenuToolBarAboveThreshold;
            set => this.SetProperty<bool>(ref this.m_IsMenuToolBarAboveThreshold, value);
        }

        // Commands
        public BrarerixDelegateCommand LoadedCommand { get; }

        /// <summary>
        /// Subscribes when the command runs; the handler clears IsHandleMeasuringDataDisplaying
        /// before it asks the display service to show the selected charge's details.
        /// </summary>
        private void ExecuteLoadedCommand(Object obj)
        {
            BrarerixApp.Events.ChargeMetaDataUpdating += (senderArg, eventArgs) =>
            {
                AppDataContext.IsHandleMeasuringDataDisplaying = false;
                IAppMeasurementDataDisplayService messDataDisplayService = DialogIoc.Instance.Resolve<IAppMeasurementDataDisplayService>();
                messDataDisplayService.ShowSelectedChargeMessdatenDetails();
            };
        }

        /// <summary>
        /// When called from a background thread, BeginInvoke queues the update and returns before
        /// it runs. The charge may be null; the converters receive it as it is.
        /// </summary>
        public void UpdateRasterMessungUIVisibility(ABrarerixCharge charge)
        {
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                AppDataContext.BeginInvoke(new Action(delegate ()
                {
                    this.UpdateUiVisibility(charge);
                }));
            }
            else
            {
                this.UpdateUiVisibility(charge);
            }
        }

        public void UpdateUISelectedProject()
        {
            // The null-conditional chain turns a missing app or project into a null charge instead
            // of an exception.
            this.UpdateRasterMessungUIVisibility(this.BrarerixApp?.CurrentProject?.SelectedCharge);
        }

        private void SubscribeEvents()
        {
            AppDataContext.Events.ChargeSelectedEvent += (senderObj, args) =>
            {
                // The `as` cast turns a charge of any other type into null.
                this.UpdateRasterMessungUIVisibility(args.Charge as ABrarerixCharge);
            };

            AppDataContext.Events.ProjectSelectedEvent += (senderObj, args) =>
            {
                ABrarerixProject prj = args.Project as ABrarerixProject;
                this.UpdateRasterMessungUIVisibility(prj?.SelectedCharge);
            };

            // Applies the current state right away rather than waiting for the first selection
            // event.
            ABrarerixCharge selectedCharge = this.BrarerixApp?.CurrentProject?.SelectedCharge;
            this.UpdateRasterMessungUIVisibility(selectedCharge);

            DialogIoc.Instance.Resolve<IDraveLioState>().ChargeSelectionHandled += (senderObj, eventArgs) =>
            {
                this.UpdateRasterMessungUIVisibility(eventArgs.ChargeSelected as ABrarerixCharge);
            };

            // Ignores the event data and reselects the tab in the main tab control from the
            // selected charge's mode.
            this.BrarerixApp.Events.ChargesDetailsDisplayModeChanged += delegate (object senderObj, ChargesDetailsDisplayModeChangedEventArgs e)
            {
                DataViewDisplayModeHandlerMethods.DispayTabControl(DialogViewsState.CH17Views.TabControlMainUI);
            };
        }

        private void UpdateUiVisibility(ABrarerixCharge charge)
        {
            // The casts unbox, so each converter must return exactly bool, float and Visibility.
            // Opacity comes from the enable flag, while visibility comes separately from the
            // charge's mode.
            bool IsDisplayEnable = (bool)new ConverterChargeGridMessungMessungDisplayEnableMode().Convert(charge, null, null, null);
            float result = (float)new ConverterBoolToOpacityVersion5().Convert(IsDisplayEnable, null, null, null);
            Visibility visibility = (Visibility)new ConverterChargeMessModeToVisibility02().Convert(charge, null, null, null);

            this.ChargeGridView.Visibility = visibility;
            this.ChargeGridView.IsEnabled = IsDisplayEnable;
            this.ChargeGridView.Opacity = result;
        }
    }

    public class DataViewDisplayModeHandlerMethods
    {
        /// <summary>
        /// Uses the same background-thread check and BeginInvoke as
        /// UpdateRasterMessungUIVisibility.
        /// </summary>
        public static void DispayTabControl(TabControl dataviewModeUI)
        {
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                AppDataContext.BeginInvoke(new Action(delegate ()
                {
                    OnDisplayMode(dataviewModeUI);
                }));
            }
            else
            {
                OnDisplayMode(dataviewModeUI);
            }
        }

        private static void OnDisplayMode(TabControl tabcontrol)
        {
            DraveLioProViewModel viewModel = DialogIoc.Instance.Resolve<DraveLio.Interfaces.V1.ViewModels.IDraveLioProViewModel>() as DraveLioProViewModel;
            // Leaves the selection unchanged when there is no main view model, no selected charge
            // or no tab control.
            if (viewModel?.SelectedCharge == null || tabcontrol == null) return;

            // CONFIG_MODE and every mode not listed map to CH17DataView_TAB_ITEM;
            // MATRIX_MODE_CALC, for example, maps to CH17_MATRIX_CALC_ANALYSIS_TAB_ITEM.
            ECloseableType typ = ECloseableType.CH17DataView_TAB_ITEM;
            switch (viewModel.SelectedCharge.DataDisplayMode)
            {
                case DraveLio.Interfaces.V1.Enums.EDataDisplayMode.CONFIG_MODE:
                    typ = ECloseableType.CH17DataView_TAB_ITEM;
                    break;
                case DraveLio.Interfaces.V1.Enums.EDataDisplayMode.MATRIX_MODE_CALC:
                    typ = ECloseableType.CH17_MATRIX_CALC_ANALYSIS_TAB_ITEM;
                    break;
                case DraveLio.Interfaces.V1.Enums.EDataDisplayMode.IMAGE_2D_MODE_DISPLAY:
                    typ = ECloseableType.CH17_IMAGE_CONTAINER_TAB_ITEM;
                    break;
                case DraveLio.Interfaces.V1.Enums.EDataDisplayMode.GRID_UI_MODE_DISPLAY:
                    typ = ECloseableType.CH17_DATA_GRID_UI_TAB_ITEM;
                    break;
                case DraveLio.Interfaces.V1.Enums.EDataDisplayMode.MATRIX_MODE_DISPLAY:
                        typ = ECloseableType.CH17_CHARGE_MATRIX_REAL_DISPLAY_TAB_ITEM;
                    break;
                case DraveLio.Interfaces.V1.Enums.EDataDisplayMode.MATRIX_MODE_QUATERN_DISPLAY:
                    typ = ECloseableType.CH17_QUATERN_DISPLAY_TAB_ITEM;
                    break;
                default:
                    typ = ECloseableType.CH17DataView_TAB_ITEM;
                    break;
            }
            SetActualSelectedTabItem(tabcontrol, typ, viewModel);
        }

        /// <summary>
        /// Scans the items in order and selects the first CloseableBrarerixTabItem whose EImageType
        /// matches. Other item types are skipped, and if nothing matches, the selection stays as it
        /// was.
        /// </summary>
        private static void SetActualSelectedTabItem(TabControl tabControlBrarerix, ECloseableType ecloseableType, DraveLioProViewModel viewModel)
        {
            if (tabControlBrarerix == null) return;
            foreach (object item in tabControlBrarerix.Items)
            {
                CloseableBrarerixTabItem tabItem = item as CloseableBrarerixTabItem;
                if ((tabItem != null) && (tabItem.EImageType == ecloseableType))
                {
                    // When this changes the selection, the tab control raises SelectionChanged, so
                    // handlers such as the one in ChargeProperties run against the new tab.
                    tabControlBrarerix.SelectedItem = tabItem;
                    break;
                }
            }
        }
    }
}

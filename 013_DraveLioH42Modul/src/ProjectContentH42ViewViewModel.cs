/*
 * View model for an H42 project content view. It builds a charges list view model from the shared
 * application object. On load it extracts H42 charge configuration and CSV measurement data,
 * selects the default project and charge, and shows that charge's measurement details. It also
 * hooks a handler, once per process, that redisplays details whenever charge details are updating.
 * The delete command only refreshes charge-related command states and the default charge view.
 */
#region Using Directives

using DraveLio.Core.UserControls.Library;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.AppEvents;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Model.App;
using DraveLio.Model.Com;
using DraveLio.UIs.Interfaces;

#endregion Using Directives

namespace DraveLio.H42.Modul
{
    public class ProjectContentH42ViewViewModel : BindableBase
    {
        #region Private Field Declarations

        private ProjectChargesListViewModel m_ProjectManagerVM;

        /// <summary>
        /// Static, so it is shared by every instance. Nothing shown resets it, so the first
        /// subscription stays in place for the life of the process.
        /// </summary>
        private static bool s_ChargeDetailsUpdatingSubscribed;

        #endregion Private Field Declarations

        #region Public Constructors

        public ProjectContentH42ViewViewModel()
        {
            // Built in the constructor from the shared application object, so
            // AppDataContext.BrarerixApp must already be set when this view model is created.
            ProjectManagerVM = new ProjectChargesListViewModel(BrarerixApp);
            // All three commands are always executable because their predicates return true.
            LoadedCommand = new BrarerixDelegateCommand(OnLoadedCommand, (p) => { return true; });
            DeleteExistingChargeCommand = new BrarerixDelegateCommand(OnDeleteExistingChargeCommand, (p) => true);
            LoadedDeleteChargeCommand = new BrarerixDelegateCommand(OnLoadedDeleteChargeCommand, (p) => true);
        }

        #endregion Public Constructors

        #region Public Properties

        public BrarerixDelegateCommand DeleteExistingChargeCommand { get; }
        /// <summary>
        /// Evaluated on every access from AppDataContext, so it reflects whatever application
        /// object is current. It returns null when that object is of another type.
        /// </summary>
        public ABrarerixBlueSeriesApplication BrarerixApp => AppDataContext.BrarerixApp as ABrarerixBlueSeriesApplication;
        public bool IsRadBusyIndeterminate => BrarerixApp.ProgressBar.IsRadBusyIndeterminate;
        public BrarerixDelegateCommand LoadedCommand { get; }
        public BrarerixDelegateCommand LoadedDeleteChargeCommand { get; }
        public ProgressBar ProgressBar => BrarerixApp.ProgressBar as ProgressBar;
        public int ProgressValue => BrarerixApp.ProgressBar.ProgressValue;

        public ProjectChargesListViewModel ProjectManagerVM
        {
            get { return m_ProjectManagerVM; }
            set { SetProperty(ref m_ProjectManagerVM, value); }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Refreshes the CanExecute state of the charge list's commands first, then rebuilds its
        /// default charge view.
        /// </summary>
        public void RaiseChargesRelatedCommandChanged()
        {
            this.ProjectManagerVM.RaiseCanExecuteChanged();
            this.ProjectManagerVM.UpdateDefaultChargeView();
        }

        #endregion Public Methods

        #region Private Properties

        private IHydrometteCH17Service Service => DialogIoc.Instance.Resolve<IHydrometteCH17Service>();

        #endregion Private Properties

        #region Private Methods

        private void OnDeleteExistingChargeCommand(object obj)
        {
           RaiseChargesRelatedCommandChanged();
        }

        private async void OnLoadedCommand(object obj)
        {
            IProjectMessdatenExtractor projektMessdatenExtractor = DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>();
            // Set before the extraction call, which receives this same application object.
            BrarerixApp.SetShouldLoadRawCsvMessdaten(true);
            await projektMessdatenExtractor.ExtractAllH42ChargenConfigAndCsvDatenAsync(this.BrarerixApp);
            // Runs only after the awaited extraction completes, so the default project and charge
            // are chosen from the freshly loaded data.
            BrarerixApp.SetDefaultProjectSelected();
            // The null-conditionals skip charge selection when there is no application or no
            // current project.
            BrarerixApp?.CurrentProject?.SetDefaultSelectedCharge();

            // Subscribed only once, so a view loaded twice or a new view model does not add a
            // second handler.
            if (!s_ChargeDetailsUpdatingSubscribed)
            {
                s_ChargeDetailsUpdatingSubscribed = true;
                AppDataContext.Events.ChargeDetailsUpdating += (sender, args) =>
                {
                // The busy indicator wraps the display call. If the service does not resolve, the
                // indicator is still toggled but nothing is shown.
                DialogViewsState.EnableRadBusyIndicator();
                var displayService = DialogIoc.Instance.Resolve<IAppMeasurementDataDisplayService>();
                displayService?.ShowSelectedChargeMessdatenDetails();
                DialogViewsState.DisableRadBusyIndicator();
                };
            }

            // Shows details for the charge just selected right away, without waiting for a
            // ChargeDetailsUpdating event.
            var messdatenService = DialogIoc.Instance.Resolve<IAppMeasurementDataDisplayService>();
            messdatenService.ShowSelectedChargeMessdatenDetails();
            // These properties are computed, so bindings must be told to re-read them after the
            // load has changed the application state.
            OnNotifyPropertyChanged(nameof(this.ProgressBar));
            OnNotifyPropertyChanged(nameof(this.BrarerixApp));
        }

        private void OnLoadedDeleteChargeCommand(object obj)
        {
        }

        #endregion Private Methods
    }
}

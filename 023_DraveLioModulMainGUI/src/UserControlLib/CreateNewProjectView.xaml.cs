/*
 * Lets the user pick which kind of new project to create. The view resolves the device service and
 * the application view model, installs a CreateNewProjectViewViewModel as its DataContext and
 * fills the project icon tooltip. Each of the view model's two checked commands builds a fresh SD
 * card or EEPROM project, gets it a GUID from the application, uses that GUID as its name and
 * stores it as MainViewModel.TempNewProject, which the tooltip handler later reads. Both commands
 * do nothing while the settings service reports the project as editable.
 */
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Model.Projects;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// Interaction logic for CreateNewProjectView.xaml
    /// </summary>
    public partial class CreateNewProjectView : UserControl
    {
        /// <summary>
        /// Backed by IsImportedFromSdCardProperty so it can take part in binding and styling;
        /// InitializeVm sets it to false.
        /// </summary>
        public bool IsImportedFromSdCard
        {
            get { return (bool)GetValue(IsImportedFromSdCardProperty); }
            set { SetValue(IsImportedFromSdCardProperty, value); }
        }

        // Using a DependencyProperty as the backing store for IsImportedFromSdCard.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsImportedFromSdCardProperty =
            DependencyProperty.Register("IsImportedFromSdCard", typeof(bool), typeof(CreateNewProjectView));

        /// <summary>
        /// Set once by InitializeVm and used as the DataContext; it stays null if resolving a
        /// service threw first.
        /// </summary>
        public CreateNewProjectViewViewModel ProjectContentVm { get; private set; }
        public CreateNewProjectView()
        {
            InitializeComponent();
            this.InitializeVm();
        }

        private DispatcherTimer _mDispatcherTimer = new DispatcherTimer();

        private IHydrometteCH17Service Service { get; set; }
        private DraveLioProViewModel ViewModel { get; set; }

        /// <summary>
        /// The steps run in sequence, so a failure at any step is logged and skips the steps after
        /// it, leaving the later members unset.
        /// </summary>
        private void InitializeVm()
        {
            try
            {
                Service = DialogIoc.Instance.Resolve<IHydrometteCH17Service>();
                ViewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
                ProjectContentVm = new CreateNewProjectViewViewModel();
                this.DataContext = this.ProjectContentVm;
                this.IsImportedFromSdCard = false;
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("InitializeVM(04.02.21)", ex, "");
            }
        }

        /// <summary>
        /// Fills the tooltip for the pending new project; the memory card texts are the default and
        /// are replaced only when the exact type is BrarerixEEPromProject, so subclasses keep the
        /// memory card texts.
        /// </summary>
        private void ProjectIcon_Loaded(object sender, RoutedEventArgs e)
        {
            // The cast yields null for any other sender type, and the guard below then leaves the
            // tooltip unchanged.
            UIs.Interfaces.Controls.SimpleToolTip toolTipUiControl = sender as UIs.Interfaces.Controls.SimpleToolTip;

            // Null until something sets TempNewProject, for example one of the checked commands in
            // the view model below.
            ABrarerixProject project = ViewModel.TempNewProject;

            if (project != null && toolTipUiControl != null)
            {
                string projectName = Core.Resources.Resources.TextProjectSdCardTitle;
                string projectDescription = Core.Resources.Resources.TextProjectSdCardDescription;
                if (project.GetType() == typeof(BrarerixEEPromProject))
                {
                    projectName = Core.Resources.Resources.TextProjectEEPromCardTitle;
                    projectDescription = Core.Resources.Resources.TextProjectEEPromCardDescription;
                }

                toolTipUiControl.ImagePath = project.ImagePath;
                toolTipUiControl.TitleToolTip = projectName;
                toolTipUiControl.DescriptionToolTip = projectDescription;
            }
        }
    }

    public class CreateNewProjectViewViewModel : BindableBase
    {
        public CreateNewProjectViewViewModel()
        {
            this.DeviceService = DialogIoc.Instance.Resolve<IHydrometteCH17Service>();
            // The device reference is read once here, so this property keeps the value the service
            // returned at construction.
            this.CurrentDeviceUsedForSolution = DeviceService.CurrentDeviceUsedForSolution;

            this.SdCardProjectCheckedCommand = new BrarerixDelegateCommand(OnSdCardProjectCheckedCommand, p => true);
            this.EeProjectCheckedCommand = new BrarerixDelegateCommand(OnEEProjectCheckedCommand, p => true);
            this.MainViewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
        }

        public IBrarerixDevice CurrentDeviceUsedForSolution { get; }
        public IAppMeasurementDataDisplayService DataDisplayService => DialogIoc.Instance.Resolve<IAppMeasurementDataDisplayService>();


        public IHydrometteCH17Service DeviceService { get; }
        public BrarerixDelegateCommand EeProjectCheckedCommand { get; }
        /// <summary>
        /// The settings service is resolved on each access, so the flag reflects that service at
        /// the time of each check.
        /// </summary>
        public bool IsProjectInEditableMode => this.DialogSettingsService.IsProjectInEditableMode;

        public DraveLioProViewModel MainViewModel { get; }
        public BrarerixDelegateCommand SdCardProjectCheckedCommand { get; }
        private IDraveLioSettingsService DialogSettingsService => DialogIoc.Instance.Resolve<IDraveLioSettingsService>();

        /// <summary>
        /// Each accepted click discards any previous TempNewProject and builds a new one stamped
        /// with the current time.
        /// </summary>
        private void OnEEProjectCheckedCommand(object obj)
        {
            if (this.IsProjectInEditableMode)
            {
                return;
            }

            // Constructed directly with the app's config data and a fixed initial name, which is
            // replaced by the GUID two lines below.
            BrarerixEEPromProject eePromProject = new BrarerixEEPromProject(this.MainViewModel.BrarerixApp.BrarerixAppConfigData, DateTime.Now, "projec01");
            // The GUID has to be assigned before it is copied into Name.
            this.MainViewModel.BrarerixApp.CreateAProjectGuid(eePromProject);
            eePromProject.Name = eePromProject.GUID;
            this.MainViewModel.TempNewProject = eePromProject;
        }

        private void OnSdCardProjectCheckedCommand(object obj)
        {
            if (this.IsProjectInEditableMode)
            {
                return;
            }

            // Unlike the EEPROM path, this project comes from the app's generic CreateAProject
            // factory with an empty name; the as cast gives null if the factory returns another
            // type.
            BrarerixSDCardProject sdCardProject = this.MainViewModel.BrarerixApp.CreateAProject<BrarerixSDCardProject>(DateTime.Now, "") as BrarerixSDCardProject;
            this.MainViewModel.BrarerixApp.CreateAProjectGuid(sdCardProject);
            sdCardProject.Name = sdCardProject.GUID;
            this.MainViewModel.TempNewProject = sdCardProject;
        }
    }
}

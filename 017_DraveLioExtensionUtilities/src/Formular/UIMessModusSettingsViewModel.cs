/*
 * Exposes two commands that pass a left or right sensor selection on to the main window view
 * model, which is resolved from DialogIoc each time a command runs. The constructor stores the
 * application and takes a one-time snapshot of its current project. The command handlers read the
 * selected charge through the application instead, so they see whichever project is current at
 * click time. DeviceManager is reached through a service that is also resolved anew on every
 * access.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Model;
using DraveLio.Interfaces.V1.Services;

namespace DraveLio.Extension.Utilities.Formular
{
    public class UIMessModusSettingsViewModel : BindableBase
    {
        public UIMessModusSettingsViewModel(ABrarerixApplication app)
        {
            // Both predicates return true, so the two commands are always enabled.
            SelectLeftSensorCommand = new BrarerixDelegateCommand(OnSelectLeftSensorCommand, (p) => { return true; });
            SelectRightSensorCommand = new BrarerixDelegateCommand(OnSelectRightSensorCommand, (p) => { return true; });

            this.BrarerixApp = app;
            // Read only once here, so CurrentProject is not refreshed if the application later
            // switches project; a null app leaves it null.
            this.CurrentProject = BrarerixApp?.CurrentProject;
        }

        public IDevicesManager DeviceManager
        {
            get {return Service.DeviceManager; }
        }

        /// <summary>
        /// No field caches the service; each get asks the container again.
        /// </summary>
        IHydrometteCH17Service Service { get { return DialogIoc.Instance.Resolve<IHydrometteCH17Service>(); } }

        public BrarerixDelegateCommand SelectLeftSensorCommand { get; }
        public BrarerixDelegateCommand SelectRightSensorCommand { get; }

        public ABrarerixProject CurrentProject { get; private set; }

        public ABrarerixApplication BrarerixApp { get; }

        void OnSelectLeftSensorCommand(object obj)
        {
            var kanalunit1 = this.BrarerixApp?.CurrentProject?.SelectedCharge?.SensorFirstMessKanal;
            var list1 = this.BrarerixApp?.CurrentProject?.SelectedCharge?.SensorListFirstMessKanal;

            var kanalunit2 = this.BrarerixApp?.CurrentProject?.SelectedCharge?.SensorSecondMessKanal;
            var list2 = this.BrarerixApp?.CurrentProject?.SelectedCharge?.SensorListSecondMessKanal;

            // The actual selection is delegated to the main window's command, called with a null
            // parameter.
            var app = DialogIoc.Instance.Resolve<IBrarerixMainWindowViewModel>();
            app.SelectLeftSensorCommand.Execute(null);
        }

        void OnSelectRightSensorCommand(object obj)

        {

            var kanalunit1 = this.BrarerixApp?.CurrentProject?.SelectedCharge?.SensorFirstMessKanal;
            var list1 = this.BrarerixApp?.CurrentProject?.SelectedCharge?.SensorListFirstMessKanal;

            var kanalunit2 = this.BrarerixApp?.CurrentProject?.SelectedCharge?.SensorSecondMessKanal;
            var list2 = this.BrarerixApp?.CurrentProject?.SelectedCharge?.SensorListSecondMessKanal;

            var app = DialogIoc.Instance.Resolve<IBrarerixMainWindowViewModel>();
            // Mirrors the left handler, forwarding to the main window's right sensor command
            // instead.
            app.SelectRightSensorCommand.Execute(null);

        }
    }
}

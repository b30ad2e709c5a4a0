using Dna;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.LogEntriesUI;
using DraveLio.Messdaten.Repository;
using DraveLio.Model;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Services;
using DraveLio.UIs.Interfaces.Views;
using Ninject;
using System;
using System.Windows;
using static DraveLio.Interfaces.V1.AppDataContext;

namespace DraveLio.Modul.MainGUI
{
    /// <summary>
    /// Container für UI's im MainWindow
    /// </summary>
    public class DialogUiState
    {
        #region Public Properties

        /// <summary>
        /// Gets the closeable tab item container service to control what is rendered in a Wpf.Controls.DragableTabItem object.
        /// </summary>
        /// <value>
        /// The closeable tab item service.
        /// </value>
        public static ICloseableTabItemService CloseableTabItemService
        {
            get
            {
                // Resolves from the container on every read, so callers see whatever binding is
                // current rather than a cached instance.
                return DialogIoc.Instance.Resolve<ICloseableTabItemService>();
            }
        }

        /// <summary>
        /// Gets the brarerix application.
        /// </summary>
        /// <value>
        /// The brarerix application.
        /// </value>
        public static ABrarerixApplication BrarerixApp
        {
            get
            {
                // If reading the view model throws, the error is logged and the last successfully
                // read value is returned, which is null until one read has succeeded.
                try
                {
                    _mBrarerixApp = ViewModel.BrarerixApp;
                }
                catch (Exception e)
                {
                    BrarerixLogger.LogBook.LogEntry("BrarerixApp(101)", e, "");
                }
                return _mBrarerixApp;
            }
        }

        /// <summary>
        /// Gets or sets the references model.
        /// </summary>
        /// <value>
        /// The references model.
        /// </value>
        public static AppDataContext ReferencesModel
        {
            get { return _mReferenceModel; }
            set
            {
                // A null assignment is ignored, so once set this property keeps its last non-null
                // context.
                if (value != null)
                {
                    _mReferenceModel = value;
                }
            }
        }

        /// <summary>
        /// Gets the name of the tab page measurement settings.
        /// </summary>
        /// <value>
        /// The name of the tab page measurement settings.
        /// </value>
        public static string TabPageMeasurementSettingsName
        {
            get { return "tabpageMeasurementDataGrid"; }
        }

        /// <summary>
        /// Gets or sets the ui project content.
        /// </summary>
        /// <value>
        /// The ui project content.
        /// </value>
        public static UserControlLib.CreateNewProjectView UiProjectContent
        {
            get
            {
                // Every read builds a fresh view and replaces the stored one, so two reads never
                // return the same instance and a value set through the setter is never returned.
                _mAddProject = new UserControlLib.CreateNewProjectView();
                return _mAddProject;
            }
            set
            {
                _mAddProject = value;
            }
        }

        /// <summary>
        /// Gets the view model.
        /// </summary>
        /// <value>
        /// The view model.
        /// </value>
        public static DraveLioProViewModel ViewModel
        {
            get { return ((App)Application.Current).ViewModel; }

        }

        #endregion Public Properties

        #region Private Fields

        private static UserControlLib.CreateNewProjectView _mAddProject;
        private static ABrarerixApplication _mBrarerixApp;
        private static AppDataContext _mReferenceModel;
        private static Window _mWindow;

        #endregion Private Fields

        #region Public Methods

        /// <summary>
        /// Clears all closeable tab items.
        /// </summary>
        public static void ClearAllCloseableTabItems()
        {
            // Tab items belong to the UI thread, so a call from a background thread is queued
            // there with BeginInvoke and this method returns before the clearing has run.
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                AppDataContext.BeginInvoke(() =>
                {
                    CloseableTabItemService.ClearAllCloseableTabItems();
                    _mAddProject = null;

                });
            }
            else
            {
                CloseableTabItemService.ClearAllCloseableTabItems();
                _mAddProject = null;
            }
        }

        /// <summary>
        ///  Turns on Tabitem FirmwareUpdate.
        /// </summary>
        /// <param name="viewmodel">viewmodel</param>
        /// <param name="shouldSetTabItemAsSelected"></param>
        public static void CommandTabControlFirmwareUpdate(DraveLioProViewModel viewmodel, bool shouldSetTabItemAsSelected = true)
        {
            if (viewmodel == null)
            {
                return;
            }

            // A null count means the main tab control or its items are not there yet, and nothing
            // is added in that case.
            int? count = DialogViewsState.CH17Views.TabControlMainUI?.Items?.Count;
            if (count == null)
            {
                return;
            }

            // When the tab control is empty, the firmware tab is always selected regardless of the
            // argument, so the control never shows no selected tab.
            if (count == 0)
            {
                shouldSetTabItemAsSelected = true;
            }

            CloseableBrarerixTabItem tabItemEcloseableFirmwareUi = CloseableTabItemService.TabItemEcloseableFirmwareUI;
            // Enabled before it is added, so the tab is usable as soon as it appears.
            tabItemEcloseableFirmwareUi.IsEnabled = true;

            CloseableTabItemService.AddTabItem(tabItemEcloseableFirmwareUi, shouldSetTabItemAsSelected);

            // Set only after the tab has been added through the service.
            tabItemEcloseableFirmwareUi.ShouldCheckCloseableItem = true;
        }

        /// <summary>
        /// Initializes the application header and updates the solution caption of the main view.
        /// </summary>
        /// <param name="viewModel">Viewmodel.</param>
        public static void SetMainWindowApplicationTitle(DraveLioProViewModel viewModel)
        {
            // The header is initialized on the calling thread; only the caption update below is
            // moved to the UI thread.
            viewModel?.BrarerixApp?.InitializeDraveLioHeader();
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                AppDataContext.BeginInvoke(() =>
                {
                    UpdateMainViewProperties(viewModel);
                });
            }
            else
            {
                UpdateMainViewProperties(viewModel);

            }
        }

        #endregion Public Methods

        /// <summary>
        /// Gets or sets the main window.
        /// </summary>
        /// <value>
        /// The main window.
        /// </value>
        public static Window Window
        {
            get
            {
                // A new window is created on demand, and the Closed handler clears the field so
                // the next read creates a fresh one instead of returning a closed window.
                if (_mWindow == null)
                {
                    _mWindow = new Window();
                    _mWindow.Closed += m_window_Closed;
                }
                return _mWindow;
            }
            set
            {
                _mWindow = value;
            }
        }

        #region Private Properties

        /// <summary>
        /// Gets the service.
        /// </summary>
        /// <value>
        /// The service.
        /// </value>
        private static IHydrometteCH17Service Service
        {
            get { return DialogIoc.Instance.Resolve<IHydrometteCH17Service>(); }
        }

        #endregion Private Properties

        #region Methods

        /// <summary>
        /// Sets the application title when no project is loaded and no unzip operation is running.
        /// </summary>
        internal static void InitializesDeviceBoundToSolution()
        {
            // Only runs with a project list that exists and is empty; a null list gives a null
            // count, which does not equal zero, so nothing happens then.
            if (ViewModel?.BrarerixApp?.BrarerixProjects?.Count == 0 && !AppDataContext.IsUnZipOperationStarted)
            {
                SetMainWindowApplicationTitle(ViewModel);
            }
        }

        internal static void m_window_Closed(object sender, EventArgs e)
        {
            // Unhooks before clearing the field so the closed window keeps no reference to this
            // handler.
            _mWindow.Closed -= m_window_Closed;
            _mWindow = null;
        }

        private static void UpdateMainViewProperties(DraveLioProViewModel viewModel)
        {
            // The caption changes only while the USB device is connected and the main window view
            // model exists; otherwise the old caption stays.
            if (Service.DeviceManager.IsCH17UsbDeviceConnected && viewModel?.ViewModelMainWindow != null)
            {
                MainViewModel.NameSolutionCaption = viewModel?.BrarerixApp?.NameSolution;
            }
        }

        #endregion Methods
    }
}

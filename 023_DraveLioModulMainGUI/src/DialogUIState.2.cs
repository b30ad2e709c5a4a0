/*
 * Static helper that holds shared state for the main GUI's dialogs. It resolves services from
 * DialogIoc, reads the view model from the running App, and keeps a project view, a reference
 * model and a lazily created window in static fields. UI work such as clearing closeable tabs or
 * updating the solution caption first checks whether the caller is on a background thread. If it
 * is, the same work is handed to AppDataContext.BeginInvoke and the method returns at once. The
 * window field is reset by its own Closed handler, so the next access builds a new window.
 */
using System;
using System.Windows;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Modul.MainGUI.UserControlLib;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Services;

namespace DraveLio.Modul.MainGUI
{
    public class DialogUIState
    {
        #region Fields

        static CreateNewProjectView m_addProject;
        static global::DraveLio.Model.ABrarerixApplication m_brarerixApp;
        static AppDataContext m_referenceModel;
        static Window m_window;

        #endregion Fields

        #region Properties

        public static ICloseableTabItemService CloseableTabItemService => DialogIoc.Instance.Resolve<ICloseableTabItemService>();
        /// <summary>
        /// The getter re-reads ViewModel.BrarerixApp on every call. If that throws, for example
        /// when Application.Current is not an App, the exception is logged and the last cached
        /// value is returned, which can be null.
        /// </summary>
        public static Model.ABrarerixApplication BrarerixApp { get { try { m_brarerixApp = ViewModel.BrarerixApp; } catch (Exception ex) { BrarerixLogger.LogBook.LogEntry("BrarerixApp(101)", ex, ""); } return m_brarerixApp; } }
        /// <summary>
        /// Null assignments are ignored, so this setter can replace the reference model but never
        /// clear it.
        /// </summary>
        public static AppDataContext ReferencesModel { get => m_referenceModel; set { if (value != null) m_referenceModel = value; } }
        public static string TabPageMeasurementSettingsName => "tabpageMeasurementDataGrid";
        /// <summary>
        /// Each get creates a new CreateNewProjectView and overwrites the cached one. Only the
        /// setter stores a view without creating one.
        /// </summary>
        public static CreateNewProjectView UIProjectContent { get { m_addProject = new CreateNewProjectView(); return m_addProject; } set => m_addProject = value; }

        public static DraveLioProViewModel ViewModel => ((App)Application.Current).ViewModel;

        /// <summary>
        /// The Closed handler hooked here nulls the field, so after the window closes the next get
        /// creates and hooks a fresh Window.
        /// </summary>
        public static Window window { get { if (m_window == null) { m_window = new Window(); m_window.Closed += m_window_Closed; } return m_window; } set => m_window = value; }

        static IHydrometteCH17Service Service => DialogIoc.Instance.Resolve<IHydrometteCH17Service>();

        #endregion Properties

        #region Methods

        public static void ClearAllCloseableTabItems()
        {
            // Both branches do the same two steps. The background branch only queues them, so the
            // tabs may not be cleared yet when the method returns.
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                AppDataContext.BeginInvoke(new Action(() =>
                {
                    CloseableTabItemService.ClearAllCloseableTabItems();
                    m_addProject = null;
                }));
                return;
            }
            CloseableTabItemService.ClearAllCloseableTabItems();
            m_addProject = null;
        }

        public static void CommandTabControlFirmwareUpdate(DraveLioProViewModel viewmodel, bool shouldSetTabItemAsSelected = true)
        {
            if (viewmodel == null)
                return;

            // If the main tab control or its Items is null, count is null and no tab is added.
            var count = global::DraveLio.UIs.Interfaces.DialogViewsState.CH17Views.TabControlMainUI?.Items?.Count;
            if (count == null)
                return;

            // An empty tab control forces selection, so the first tab added is selected even when
            // the caller passed false.
            if (count.Value == 0)
                shouldSetTabItemAsSelected = true;

            var tabitem = CloseableTabItemService.TabItemEcloseableFirmwareUI;
            tabitem.IsEnabled = true;
            CloseableTabItemService.AddTabItem(tabitem, shouldSetTabItemAsSelected);
            tabitem.ShouldCheckCloseableItem = true;
        }

        public static void SetMainWindowApplicationTitle(DraveLioProViewModel viewModel)
        {
            // Header initialization runs on the calling thread before the thread check. Only the
            // caption update is dispatched.
            viewModel?.BrarerixApp?.InitializeDraveLioHeader();
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                AppDataContext.BeginInvoke(new Action(() =>
                {
                    UpdateMainViewProperties(viewModel);
                }));
                return;
            }
            UpdateMainViewProperties(viewModel);
        }

        internal static void InitializesDeviceBoundToSolution()
        {
            // A lifted comparison of null with 0 is false. The title is therefore refreshed only
            // when the project list exists and is empty and no unzip is running.
            if (ViewModel?.BrarerixApp?.BrarerixProjects?.Count == 0 && !AppDataContext.IsUnZipOperationStarted)
            {
                SetMainWindowApplicationTitle(ViewModel);
            }
        }

        internal static void m_window_Closed(object sender, EventArgs e)
        {
            // Unhooking and clearing the field makes the window getter create and hook a new
            // Window on its next use.
            m_window.Closed -= m_window_Closed;
            m_window = null;
        }

        static void UpdateMainViewProperties(DraveLioProViewModel viewModel)
        {
            // The caption changes only while a CH17 USB device is connected and
            // ViewModelMainWindow is set. viewModel must be non-null here, because
            // ViewModelMainWindow is read without a null check.
            if (Service.DeviceManager.IsCH17UsbDeviceConnected)
            {
                if (viewModel.ViewModelMainWindow != null)
                {
                    AppDataContext.MainViewModel.NameSolutionCaption = viewModel?.BrarerixApp?.NameSolution;
                }
            }
        }

        #endregion Methods
    }
}

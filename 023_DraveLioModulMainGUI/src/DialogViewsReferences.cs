/*
 * Holds static shared references for the main GUI: the application view model, the current
 * application object, a lazily created window, and the closeable tab and device services, which
 * are both resolved from DialogIoc on every access. Methods that touch UI state check
 * AppDataContext.IsThreadNotInMainWindowsThread. When called off the UI thread, they queue the
 * same work through AppDataContext.BeginInvoke and return at once. SetMainWindowApplicationTitle
 * refreshes the header and then copies the solution name into the main view model's caption.
 */
namespace DraveLio.Modul.MainGUI
{
    using Extension.ViewModel;
    using Extension.Utilities.Commands;
    using Interfaces.V1;
    using Interfaces.V1.Enums;
    using Model;
    using System;
    using DraveLio.UIs.Interfaces;
    using Interfaces.V1.Logging;
    using DraveLio.UIs.Interfaces.Services;
    using Interfaces.V1.Services;
    using DraveLio.UIs.Interfaces.Views;
    using DraveLio.Interfaces.V1.Ninjects;
    using UserControlLib;
    using System.Windows;
    using DraveLio.UIs.Interfaces.Controls;
    using DraveLio.Repository.Resources;
    using DraveLio.Interfaces.V1.Boundary.DatabaseConnecting;
    using DraveLio.Interfaces.V1.Services.Logging;
    using DraveLio.Interfaces.V1.Services.DataAccess;
    using DraveLio.Model.Common.ModelDb;
    using DraveLio.Interfaces.V1.Services.DeviceCH17;
    using DraveLio.Interfaces.V1.Models;

    public class DialogViewsReferences
    {
        private static ABrarerixApplication m_brarerixApp;
        public static ICloseableTabItemService CloseableTabItemService
        {
            get => DialogIoc.Instance.Resolve<ICloseableTabItemService>();
        }
        static private Window m_window;

        static public string TabPageMeasurementSettingsName
        {
            get { return "tabpageMeasurementDataGrid"; }
        }

        /// <summary>
        /// Clears the tabs and drops the cached project view together. Off the UI thread, the work
        /// is queued and the method returns before it has run.
        /// </summary>
        public static void ClearAllCloseableTabItems()
        {
            if (AppDataContext.IsThreadNotInMainWindowsThread())
            {
                AppDataContext.BeginInvoke(new System.Action(() =>
                {
                    CloseableTabItemService.ClearAllCloseableTabItems();
                    m_addProject = null;
                }));
                return;
            }

            CloseableTabItemService.ClearAllCloseableTabItems();
            m_addProject = null;
        }

        /// <summary>
        /// Created on first read and hooked to Closed, so after the window closes the next read
        /// builds a fresh Window. A window assigned through the setter is not hooked to that
        /// handler.
        /// </summary>
        public static Window window {
            get
            {
                if (m_window == null)
                {
                    m_window = new Window();
                    m_window.Closed += M_window_Closed;
                }
                return m_window;
            }

            set => m_window = value;
        }

        private static void M_window_Closed(object sender, System.EventArgs e)
        {
            m_window.Closed -= M_window_Closed;
            m_window = null;
        }

        internal static void InitializesDeviceBoundToSolution()
        {
            // If ViewModel, BrarerixApp or BrarerixProjects is null, Count yields null and null ==
            // 0 is false. So the title is set only when a project list exists and is empty, and no
            // unzip is running.
            if (ViewModel?.BrarerixApp?.BrarerixProjects?.Count == 0 && !AppDataContext.IsUnZipOperationStarted)
            {
                SetMainWindowApplicationTitle(ViewModel);
            }
        }
        public static void CommandTabControlFirmwareUpdate(DraveLioProViewModel viewmodel, bool shouldSetTabItemAsSelected = true)
        {
            if (viewmodel == null) return;
            // Null here means TabControlMainUI or its Items is missing, so there is no tab control
            // to add to.
            if ((DialogViewsState.CH17Views.TabControlMainUI?.Items?.Count) == null) return;
            // With no tabs open, the firmware tab is selected anyway: an empty control with
            // shouldSetTabItemAsSelected false still selects it.
            if ((DialogViewsState.CH17Views.TabControlMainUI?.Items?.Count) == 0)
            {
                shouldSetTabItemAsSelected = true;
            }
            CloseableBrarerixTabItem tabItem = CloseableTabItemService.TabItemEcloseableFirmwareUI;
            tabItem.IsEnabled = true;
            CloseableTabItemService.AddTabItem(tabItem, shouldSetTabItemAsSelected);
            tabItem.ShouldCheckCloseableItem = true;
        }
        private static IHydrometteCH17Service Service
        {
            get => DialogIoc.Instance.Resolve<IHydrometteCH17Service>();
        }
        public static ABrarerixApplication BrarerixApp
        {
            get
            {
                // If reading ViewModel.BrarerixApp throws, the error is logged and the last value
                // read is returned, which may be stale or null.
                try
                {
                    m_brarerixApp = ViewModel.BrarerixApp;
                }
                catch (Exception exc)
                {
                    AppDataContext.LogBook.LogEntry(nameof(BrarerixApp) + "(101)",
                            exc, "");
                }

                return m_brarerixApp;
            }
        }

        public static DraveLioProViewModel ViewModel
        {
            get => (Application.Current as App).ViewModel;
        }

        private static AppDataContext m_referenceModel;
        /// <summary>
        /// The setter ignores null, so once set, the reference cannot be cleared through this
        /// property.
        /// </summary>
        public static AppDataContext ReferencesModel
        {
            get { return m_referenceModel; }
            set 
            {
                if (value != null)
                {
                    m_referenceModel = value;
                }
            }
        }

        private static UserControlLib.CreateNewProjectView m_addProject;
        public static CreateNewProjectView UIProjectContent
        {
            // Each read builds a new CreateNewProjectView and stores it in the field, replacing
            // any earlier one.
            get
            {
                m_addProject = new CreateNewProjectView();
                return m_addProject;
            }
            set { m_addProject = value; }
        }

        public static void SetMainWindowApplicationTitle(DraveLioProViewModel viewModel)
        {
            // The header is initialized on the calling thread; only the caption update is
            // marshalled to the UI thread.
            viewModel?.BrarerixApp?.InitializeDraveLioHeader();
            if (AppDataContext.IsThreadNotInMainWindowsThread())
            {
                AppDataContext.BeginInvoke(new System.Action(() =>
                    UpdateMainViewProperties(viewModel)));

                return;
            }
            UpdateMainViewProperties(viewModel);

        }

        private static void UpdateMainViewProperties(DraveLioProViewModel viewModel)
        {
            // The caption is copied only while a CH17 USB device is connected and the main window
            // view model exists; otherwise it keeps its previous value.
            if (Service.DeviceManager.IsCH17UsbDeviceConnected && viewModel.ViewModelMainWindow != null)
            {
                AppDataContext.MainViewModel.NameSolutionCaption = viewModel?.BrarerixApp?.NameSolution;
            }
        }
    }
}

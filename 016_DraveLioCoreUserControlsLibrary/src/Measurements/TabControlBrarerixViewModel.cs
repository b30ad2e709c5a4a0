/*
 * Keeps a tab control in step with the main view model's project collection. When that collection
 * becomes empty, it clears every tab and, unless an unzip is running, resets the solution name and
 * the device used for the solution. The collection's change handler is attached at most once, from
 * either of two paths: a one-shot timer 1.5 seconds after construction, or a tab selection change
 * once the tab control has loaded. Both paths call SubScribeToEvents, which returns early until
 * the main view model and its project list exist.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DraveLio.Extension.ViewModel;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Views;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Interfaces.V1.Services;

namespace DraveLio.Core.UserControls.Library.Measurements
{
    public class TabControlBrarerixViewModel : BindableBase
    {
        /// <summary>
        /// Stays false until the loaded command runs, so selection changes raised during startup
        /// are ignored.
        /// </summary>
        private bool isAlreadyLoaded;
        /// <summary>
        /// Set after the first call that finds the project collection, even if adding the handler
        /// threw, so the handler is never attached twice.
        /// </summary>
        private bool isSubscribe;
        private ICommand m_OnSelectionChanged;
        private System.Windows.Threading.DispatcherTimer m_DispatcherTimer = new System.Windows.Threading.DispatcherTimer();

        public TabControlBrarerixViewModel()
        {
            OnSelectionChanged = new BrarerixDelegateCommand(DoExecuteOnSelectionChanged, p => true);
            LoadedCommand = new BrarerixDelegateCommand(OnExcdeuteOnLoadedCommand, p => true);

            // 1500 ms, and the first tick unhooks the timer, so it fires only once.
            m_DispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 1500);
            m_DispatcherTimer.Tick += new EventHandler(m_DispatcherTimer_Tick);
            m_DispatcherTimer.Start();
        }
        
        /// <summary>
        /// Resolved from the container on every read rather than cached.
        /// </summary>
        private IHydrometteCH17Service Service
        {
            get { return DialogIoc.Instance.Resolve<IHydrometteCH17Service>(); }
        }

        public BrarerixDelegateCommand LoadedCommand { get; }

        public DraveLioProViewModel MainViewModel
        {
            get { return AppDataContext.MainViewModel as DraveLioProViewModel; }
        }

        public ICommand OnSelectionChanged
        {
            get { return m_OnSelectionChanged; }
            set
            {
                m_OnSelectionChanged = value;
                OnNotifyPropertyChanged(nameof(OnSelectionChanged));
            }
        }

        public void HandleTabItemSelectionChanged(CloseableBrarerixTabItem selectedItem)
        {
            SubScribeToEvents();
        }
        private void DoExecuteOnSelectionChanged(object objParameter)
        {
            // Before the loaded command, selection changes do nothing, not even subscribe.
            if (!isAlreadyLoaded) { return; }
            var selectedItem = objParameter as CloseableBrarerixTabItem;
            HandleTabItemSelectionChanged(selectedItem);
        }


        private void BrarerixProjects_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            try
            {
                var ucTabItems = DialogViewsState.CH17Views.TabControlMainUI;
                // Changes while an import or export task runs are ignored, so the tabs are not
                // cleared in the middle of that task.
                if (MainViewModel.IsImportOrExportTaskStarted) { return; }

                // Only the empty case is acted on; changes that leave at least one project do not
                // touch the tabs.
                if (MainViewModel.BrarerixApp.BrarerixProjects.Count == 0)
                {
                    ucTabItems.Items.Clear();
                    if (!AppDataContext.IsUnZipOperationStarted)
                    {
                        MainViewModel.BrarerixApp.SetNameSolution("DraveLio");
                        Service.ResetCurrentDeviceUsedForSolution();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failed reset does not reach the
                // collection's other listeners.
                BrarerixLogger.LogBook.LogEntry("project_collection_changed(3345QA)", ex, "");
            }
        }

        private void m_DispatcherTimer_Tick(object sender, EventArgs e)
        {
            // If the main view model is still missing at this tick, the subscription waits for a
            // later selection change.
            m_DispatcherTimer.Tick -= new EventHandler(m_DispatcherTimer_Tick);
            m_DispatcherTimer.Stop();

            // datacontext of the MainWindow might not be initialized at the time
            SubScribeToEvents();
        }

        private void OnExcdeuteOnLoadedCommand(object obj)
        {
            // let us not respond on selection changed event until tab control is loaded (like at the startup)
            isAlreadyLoaded = true;
        }


        /// <summary>
        /// When tabs are created or tab items added or removed, control should get that updated.
        /// This shortcut is written here based on the design of this application, such as
        /// when a project removed, its tab should be removed as well.
        /// </summary>
        private void SubScribeToEvents()
        {
            if (isSubscribe)
            {
                return;
            }

            // viewmodel and its contents loaded
            if (MainViewModel?.BrarerixApp?.BrarerixProjects == null)
            {
                return;
            }

            try
            {
                MainViewModel.BrarerixApp.BrarerixProjects.CollectionChanged += new NotifyCollectionChangedEventHandler(BrarerixProjects_CollectionChanged);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("collection_changed(001XAX)", ex, "");
            }
            // Set outside the try, so a failed attach is not retried.
            isSubscribe = true;
        }
    }
}

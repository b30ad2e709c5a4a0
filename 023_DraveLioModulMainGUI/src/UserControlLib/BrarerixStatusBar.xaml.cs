/*
 * Code-behind for a status bar control that creates its own BrarerixStatusBarViewModel and uses it
 * as DataContext. It listens to the main view model's PropertyChanged and, whenever
 * CurrentWorkspaceView changes, swaps in a fresh status view model. On Loaded it starts the view
 * model's timer, and in the main workspace view it hides the progress bar grid. Double-clicking
 * shows the maximum sent record length, for administrators only.
 */
namespace DraveLio.Modul.MainGUI.UserControlLib
{
    using DraveLio.Interfaces.V1;
    using DraveLio.UIs.Interfaces;
    using DraveLio.UIs.Interfaces.MsgBoxUI;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for BrarerixStatusBar.xaml
    /// </summary>
    public partial class BrarerixStatusBar : UserControl
    {

        public BrarerixStatusBar()
        {
            this.InitializeComponent();
            this.StatusViewModel = new BrarerixStatusBarViewModel();
            this.DataContext = StatusViewModel;
            this.InitSubscribeEvents();

            // Runs when the control enters the visual tree; the timer is started on whichever
            // StatusViewModel is current at that moment.
            this.Loaded += (object sender, RoutedEventArgs args) =>
            {
                StatusViewModel.InitTimer();
                var viewmodel = AppDataContext.MainViewModel;
                if (viewmodel == null) return;
                var currentworkview = viewmodel.CurrentWorkspaceView;
                if (currentworkview != Interfaces.V1.Enums.EDialogWorkspace.MainWorkspaceView) return;
                this.gridProgressBar.Visibility = Visibility.Hidden;                
            };
        }

        private void InitSubscribeEvents()
        {
            // If the view model has no MainViewModel at construction time, no handler is attached,
            // and later workspace changes do not reset the status bar.
            if (StatusViewModel?.MainViewModel == null) return;
            StatusViewModel.MainViewModel.PropertyChanged += (object sender, System.ComponentModel.PropertyChangedEventArgs args) =>
            {
                if (args.PropertyName.Equals(nameof(AppDataContext.MainViewModel.CurrentWorkspaceView)))
                {
                    StatusViewModel = new BrarerixStatusBarViewModel();
                    this.DataContext = StatusViewModel;
                }
            };
        }

        public BrarerixStatusBarViewModel StatusViewModel { get; private set; }
        private void BrarerixStatusBar_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (AppDataContext.MainViewModel.IsAdministrator)
            {
                AppDataContext.MainViewModel.TextStatusBarMessage = "maximum sent length: " + AppDataContext.MaximumSentRecordLength;
                MessageBoxExit.ShowWarning($"Received Mesasge: {AppDataContext.MaximumSentRecordLength}", DialogViewsState.MainWindow, AppDataContext.MaximumSentReceived);
            }
        }
    }
}

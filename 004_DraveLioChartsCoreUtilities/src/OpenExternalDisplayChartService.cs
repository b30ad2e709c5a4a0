/*
 * Hosts a line chart in one separate window that this service creates once and then reuses.
 * InitializeWindowDisplayChart stores the project and charge, prepares the window hidden, and
 * builds the chart view inside it from clones of both. Show needs that chart, so
 * InitializeWindowDisplayChart must run first. Closing the window only collapses it, so Show and
 * Hide keep working on the same instance.
 */
using DraveLio.Charts.Core.Utilities.views;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.UIControls;
using DraveLio.Model;
using DraveLio.Core.Resources;
using DraveLio.UIs.Interfaces;
using System.ComponentModel;
using System.Windows;

namespace DraveLio.Charts.Core.Utilities
{
    public class OpenExternalDisplayChartService : IWindowsExternalDisplayChartService
    {
        private ABrarerixProject m_CurrentProject;

        private IBrarerixCharge m_SelectedCharge;

        private TelerikLinesChartView m_telerikChart;


        /// <summary>
        /// Alias for m_mainWindows; both refer to the single window created when this service is
        /// constructed.
        /// </summary>
        private WindowRadChartView RadChartViewWindows
            => m_mainWindows;       

        private WindowRadChartView m_mainWindows
            = new WindowRadChartView ();
        /// <summary>
        /// open and initialize External Windows Charts
        /// </summary>
        /// <param name="app"></param>
        /// <param name="project"></param>
        /// <param name="charge"></param>
        public void InitializeWindowDisplayChart(IBrarerixApplication app, IBrarerixProject project, IBrarerixCharge charge)
        {
            // Ensure the project is not null
            if (project == null || project.IsProgressLoading)
            {
                // Nothing is stored or built while the project is missing or still loading.
                return;
            }

            // Resets the start/end selection index to zero only for an ABrarerixCharge that
            // carries CSV data, before the charge is cloned below.
            if((charge as ABrarerixCharge)?.ChargeFileCsvData != null)
            {
               (charge as ABrarerixCharge).ChargeFileCsvData.SelectedStartEndIndex= 0;
            }

            m_CurrentProject = project as ABrarerixProject;
            m_SelectedCharge = charge;

            //---initialize and make sure it doesnot visible but date of data collections is successfuly imported / loaded.
            RadChartViewWindows.Name = "EXTERNAL_WINDOWS";
            RadChartViewWindows.Closing += NewWindows_Closing;
            RadChartViewWindows.Visibility = Visibility.Hidden;
            // Stores this window in DialogViewsState.OwnerWindowXYAxisSettings.
            DialogViewsState.OwnerWindowXYAxisSettings = RadChartViewWindows;
            // With a null charge, string.Format renders the name as empty text.
            RadChartViewWindows.Title = string.Format(Resources.TextOpenExternalWindowTitle, m_SelectedCharge?.Name);
           
            // The chart gets Clone() results rather than the stored instances, while Show plots
            // the stored m_SelectedCharge.
            m_telerikChart = new TelerikLinesChartView(app, project.Clone() as ABrarerixProject, m_SelectedCharge?.Clone() as ABrarerixCharge);
            
            RadChartViewWindows.borderMainContentUI.Child = m_telerikChart;
            m_telerikChart.ViewModel.ChartView.Tag = RadChartViewWindows;

            m_telerikChart.ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            e.PropertyName.Equals("IsLineChartPlotStatusChangedExternalWindows");
        }

        private void NewWindows_Closing(object sender, CancelEventArgs e)
        {
            // Cancelling the close keeps the window alive so Show can display it again.
            e.Cancel = true;
            RadChartViewWindows.Visibility = Visibility.Collapsed;            
        }

        /// <summary>
        /// hide external windows
        /// </summary>
        public void Hide()
        {
            // Hidden keeps the window instance for the next Show, just as the close handler's
            // Collapsed does.
            RadChartViewWindows.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// show external windows
        /// </summary>
        public void Show()
        {
            m_mainWindows.Name = "EXTERNAL_WINDOWS";
            RadChartViewWindows.Visibility = Visibility.Visible;
            //---plot charge onload
            m_telerikChart.ViewModel.OnPlotingLinesChart.Execute( m_SelectedCharge);            

            // Plotting runs before the window is shown, and InitializeView runs after it;
            // visibility is then set to Visible again.
            RadChartViewWindows.Show();
            m_telerikChart.InitializeView();
            RadChartViewWindows.Visibility = Visibility.Visible;
            //---note: enable trackball                         
            m_telerikChart?.ViewModel?.OnEnablingTrackBallChart?.Execute( m_SelectedCharge);
        }
    }
}

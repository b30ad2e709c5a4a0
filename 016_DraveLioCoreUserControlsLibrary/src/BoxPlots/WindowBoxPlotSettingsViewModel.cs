/*
 * Bindable view model for the box plot settings dialog. It holds the project whose
 * BoxPlotChartModel is edited and a tooltip flag taken from the main view model when that is a
 * DraveLioProViewModel. SetChangedBoxPlotProperties copies the chart model's legend, minimum,
 * maximum and title into the matching series of the selected charge and into the chart model's own
 * selected series, then writes the tooltip flag back to the main view model. Both properties raise
 * a change notification on every set, even when the value does not change.
 */
using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;

namespace DraveLio.Core.UserControls.Library.BoxPlots
{
    public class WindowBoxPlotSettingsViewModel : BindableBase
    {
        #region Constructors

        public WindowBoxPlotSettingsViewModel(ABrarerixProject brarerixProject)
        {
            Project = brarerixProject;
            // The tooltip flag is read from the main view model only when it is a
            // DraveLioProViewModel. Otherwise it keeps its default of true.
            var model = AppDataContext.MainViewModel as DraveLioProViewModel;
            if (model != null)
            {
                IsBoxPlotAxisToolTipServiceEnable = model.IsBoxPlotAxisToolTipServiceEnable;
            }
        }

        #endregion Constructors

        #region Fields

        private ABrarerixProject m_project;

        #endregion Fields


        private bool _IsBoxPlotAxisToolTipServiceEnable = true;
        public bool IsBoxPlotAxisToolTipServiceEnable
        {
            get => _IsBoxPlotAxisToolTipServiceEnable;
            set
            {
                _IsBoxPlotAxisToolTipServiceEnable = value;
                OnNotifyPropertyChanged(nameof(IsBoxPlotAxisToolTipServiceEnable));
            }
        }

        #region Properties

        public ABrarerixProject Project
        {
            get => m_project;
            set
            {
                m_project = value;
                OnNotifyPropertyChanged(nameof(Project));
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Copies the chart model's axis settings into the series in the selected charge's CSV data
        /// that equals CurrentSelectedMessReihe. The loop stops after the first match, and no
        /// series is changed when none is selected.
        /// </summary>
        public void SetChangedBoxPlotProperties()
        {
            foreach (var item in this?.Project?.SelectedCharge.ChargeFileCsvData.ListeMessReihen)
            {
                if (Project?.BoxPlotChartModel?.CurrentSelectedMessReihe != null && item.Equals(Project.BoxPlotChartModel.CurrentSelectedMessReihe))
                {
                    item.BoxPlotDaten.YAxisLabelLegend = Project.BoxPlotChartModel.YLabelLegend;
                    item.BoxPlotDaten.YAxisMinimum = Project.BoxPlotChartModel.YMinimum;
                    item.BoxPlotDaten.YAxisMaximum = Project.BoxPlotChartModel.YMaximum;
                    item.BoxPlotDaten.MainAxisTitle = Project.BoxPlotChartModel.BoxPlotTitle;

                    // The selected series receives the same four values. If it has no
                    // BoxPlotDaten, the loop ends with only the list item updated.
                    var messReihe = Project.BoxPlotChartModel.CurrentSelectedMessReihe;
                    if (messReihe?.BoxPlotDaten == null)
                    {
                        break;
                    }
                    messReihe.BoxPlotDaten.YAxisLabelLegend = Project.BoxPlotChartModel.YLabelLegend;
                    messReihe.BoxPlotDaten.YAxisMinimum = Project.BoxPlotChartModel.YMinimum;
                    messReihe.BoxPlotDaten.YAxisMaximum = Project.BoxPlotChartModel.YMaximum;
                    messReihe.BoxPlotDaten.MainAxisTitle = Project.BoxPlotChartModel.BoxPlotTitle;
                    // The series is assigned back to the chart model only after its values are
                    // set.
                    Project.BoxPlotChartModel.CurrentSelectedMessReihe = messReihe;
                    break;
                }
            }
            // Runs whether or not a series matched, so each call writes the tooltip flag back
            // whenever the main view model is a DraveLioProViewModel.
            if ((AppDataContext.MainViewModel as DraveLioProViewModel) is { } model)
            {
                model.IsBoxPlotAxisToolTipServiceEnable = IsBoxPlotAxisToolTipServiceEnable;
            }
        }
        #endregion Methods
    }
}

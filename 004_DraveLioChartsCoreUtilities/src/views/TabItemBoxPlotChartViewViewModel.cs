/*
 * Turns the project's charges into box plot items for the chart. Running
 * BoxPlotChartDisplayCommand prepares each charge's colors and charge list entry, and selects each
 * charge's box plot measurement series from the project's combo box index. It then adds one box
 * per visible charge that has box plot data, labelled with the charge GUID. The measurement series
 * of the last box drives the Y-axis range, axis labels, title and legend, all written into the
 * project's BoxPlotChartModel. SetProject must run first, since the command reads Project without
 * a null check.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Model.MessDaten;

using OxyPlot.Series;

using Color = System.Windows.Media.Color;
using Colors = System.Windows.Media.Colors;

namespace DraveLio.Charts.Core.Utilities.views
{

    public class TabItemBoxPlotChartViewViewModel : BindableBase
    {
        public TabItemBoxPlotChartViewViewModel()
        {
            // Can-execute always returns true; the command only forwards to
            // OnExecutePlotChartView.
            this.BoxPlotChartDisplayCommand = new BrarerixDelegateCommand(this.OnExecuteBoxPlotChartDisplayCommand, p => true);
        }

        #region properties

        /// <summary>
        /// Overwritten with the RGB values of each plotted series' color, so the last box decides
        /// the final value; Color.FromRgb makes it fully opaque.
        /// </summary>
        public Color BoxPlotColor { get; set; } = Colors.LightBlue;
        public ObservableCollection<BoxPlotItem> Items { get => this.m_items; set { this.m_items = value; this.OnNotifyPropertyChanged(nameof(this.Items)); } }
        private ObservableCollection<BoxPlotItem> m_items;
        public ABrarerixProject Project
        {
            get => this._project;
            set
            {
                this._project = value;
                this.OnNotifyPropertyChanged(nameof(this.Project));
            }
        }
        #endregion
        private string m_YLabelLegend;
        private ABrarerixProject _project = null;
        public BrarerixDelegateCommand BoxPlotChartDisplayCommand { get; private set; }
        public string YLabelLegend
        {
            get => this.m_YLabelLegend;
            set
            {
                this.m_YLabelLegend = value;
                this.OnNotifyPropertyChanged(nameof(this.YLabelLegend));
            }
        }
        /// <summary>
        /// Read from the chart model on each access; it has no setter and raises no change
        /// notification of its own.
        /// </summary>
        public string BoxPlotLegend => this.Project?.BoxPlotChartModel?.BoxPlotLegend;

        public bool IsBoxPlotAxisToolTipServiceEnable { get => this._IsBoxPlotAxisToolTipServiceEnable; set { this._IsBoxPlotAxisToolTipServiceEnable = value;OnNotifyPropertyChanged(nameof(this.IsBoxPlotAxisToolTipServiceEnable)); } }
        private bool _IsBoxPlotAxisToolTipServiceEnable = true;
        /// <summary>
        /// Copies the tooltip flag from the main view model only when that object is a
        /// DraveLioProViewModel; otherwise the current flag stays.
        /// </summary>
        public void SetProject(ABrarerixProject project)
        {
            this.Project = project;
            if (AppDataContext.MainViewModel as DraveLioProViewModel is { } draveLioProViewModelIsBoxPlotAxisToolTipServiceEnable)
            {
                this.IsBoxPlotAxisToolTipServiceEnable = draveLioProViewModelIsBoxPlotAxisToolTipServiceEnable.IsBoxPlotAxisToolTipServiceEnable;
            }
        }
        private void OnExecuteBoxPlotChartDisplayCommand(object obj)
        {
            this.OnExecutePlotChartView();
        }
        private void OnExecutePlotChartView()
        {
            // Labels and items are replaced with new collections on each run, so boxes from an
            // earlier run never remain on the chart.
            this.Project.BoxPlotChartModel.XLabels = new ObservableCollection<string>();
            this.Items = new ObservableCollection<BoxPlotItem>();
            ABrarerixMessReihe messreihe = null;
            var listMinimums = new System.Collections.Generic.List<double>();
            var listMaximums = new System.Collections.Generic.List<double>();
            var listCharges = this.Project.BoxPlotChartModel.ListCharges;
            // Charge list entries are created only when the list is missing or empty, so existing
            // entries and their IsVisible values are kept on later runs.
            var fillCharges = listCharges == null || listCharges.Count == 0;
            foreach (var charge in this.Project.Charges)
            {
                charge?.InitializeMessReihenColors();
                charge?.InitializeStandardMessReihenColors();
                charge.ChargeFileCsvData?.InitializeSelectedMessReihe();
                charge?.FillMeasurementWithColors();
                if (fillCharges)
                {
                    var chargeItem = new ChargeListItem();
                    chargeItem.IsVisible = true;
                    chargeItem.Name = charge.Name;
                    chargeItem.ChargeGuid = charge.GUID;
                    this.Project.BoxPlotChartModel.AddChargeItem(chargeItem);
                }
            }
            

            // Combo items are computed before InitSelectedComboBoxItem reads them to set each
            // charge's SelectedBoxPlotMessReihe, which the loop below depends on.
            Project?.InitCalculateBoxPlotsComboItems();
            this.InitSelectedComboBoxItem();
            // X position of the next box: boxes sit at 0, 1, 2 and so on, and the final count
            // becomes XMaximum, so three plotted charges give XMaximum 3.
            var counter = 0d;
            foreach (var charge in Project.Charges)
            {

                // Charges hidden in the charge list or without box plot data get neither a box nor
                // a label, so positions stay consecutive.
                if (charge.ChargeFileCsvData?.SelectedBoxPlotMessReihe?.BoxPlotDaten != null && this._project.BoxPlotChartModel.isChargeVisible(charge.GUID))
                {
                    messreihe = charge.ChargeFileCsvData?.SelectedBoxPlotMessReihe;
                    if (messreihe?.Color?.Color != null)
                    {
                        this.BoxPlotColor = Color.FromRgb(messreihe.Color.Color.R, messreihe.Color.Color.G, messreihe.Color.Color.B);
                    }
                    if (charge?.ChargeFileCsvData?.SelectedBoxPlotMessReihe?.BoxPlotDaten != null)
                    {
                        var y1 = charge.ChargeFileCsvData.SelectedBoxPlotMessReihe.BoxPlotDaten.LowerQuartil;
                        var y2 = charge.ChargeFileCsvData.SelectedBoxPlotMessReihe.BoxPlotDaten.UpperQuartil;
                        var mean = charge.ChargeFileCsvData.SelectedBoxPlotMessReihe.BoxPlotDaten.Mean;
                        var min = charge.ChargeFileCsvData.SelectedBoxPlotMessReihe.BoxPlotDaten.Minimum;
                        var max = charge.ChargeFileCsvData.SelectedBoxPlotMessReihe.BoxPlotDaten.Maximum;
                        var median = charge.ChargeFileCsvData.SelectedBoxPlotMessReihe.BoxPlotDaten.Mediam;
                        var item = new BoxPlotItem(counter, min, y1, median, y2, max) { Mean = mean };
                        // The label is added together with the item, which keeps each label's
                        // index equal to its box's X position.
                        this.Project.BoxPlotChartModel.XLabels.Add(charge.GUID);
                        this.Items.Add(item);
                        counter++;
                        listMinimums.Add(min);
                        listMaximums.Add(max);
                    }
                }
            }

            // messreihe now holds the series of the last plotted charge, or null when none
            // qualified; in that case the three helpers below return early and the legend falls
            // back to the plain title.
            this.Project.BoxPlotChartModel.CurrentSelectedMessReihe = messreihe;
            this.Project.BoxPlotChartModel.XMaximum = counter;
            this.CalculateTheMinimumAndMaximumOfYAxis(messreihe, listMinimums, listMaximums);
            this.SetDefaultXYLabelText(messreihe);
            this.SetAxisTitle(messreihe);
            // The caption prefix is added to the legend only when the series' sensor has a
            // material.
            if (messreihe?.Sensor?.Material != null)
            {
                this.Project.BoxPlotChartModel.BoxPlotLegend =
                    messreihe?.CustomCaption + " " + Resources.TextBoxPlotChartTitle;
            }
            else
            {
                this.Project.BoxPlotChartModel.BoxPlotLegend = Resources.TextBoxPlotChartTitle;
            }
        }

        private void SetAxisTitle(ABrarerixMessReihe messReihe)
        {
            if (messReihe?.BoxPlotDaten == null)
            {
                return;
            }
            // A title already stored on the series is kept; only an empty one gets the default of
            // project name, caption and chart title.
            if (string.IsNullOrEmpty(messReihe?.BoxPlotDaten?.MainAxisTitle))
            {
                messReihe.BoxPlotDaten.MainAxisTitle = this.Project.Name + " " + messReihe?.CustomCaption + " " + Resources.TextBoxPlotChartTitle;
            }

            if (this.Project.BoxPlotChartModel != null)
            {
                this.Project.BoxPlotChartModel.BoxPlotTitle = messReihe.BoxPlotDaten.MainAxisTitle;
            }
        }
        private void SetDefaultXYLabelText(ABrarerixMessReihe messReihe)
        {
            if (messReihe?.BoxPlotDaten == null)
            {
                return;
            }
            try
            {
                // Empty legends get defaults: Y from the series caption and X from the batches
                // label resource; stored values are left as they are.
                if (string.IsNullOrEmpty(messReihe?.BoxPlotDaten?.YAxisLabelLegend) && messReihe.BoxPlotDaten != null)
                {
                    messReihe.BoxPlotDaten.YAxisLabelLegend = messReihe?.CustomCaption;
                }
                if (string.IsNullOrEmpty(this.Project?.BoxPlotChartModel?.XLabelLegend) && this.Project.BoxPlotChartModel != null)
                {
                    this.Project.BoxPlotChartModel.XLabelLegend = Resources.TextBatchesLabel;
                }

                if (messReihe.BoxPlotDaten?.YAxisLabelLegend != null)
                {
                    this.YLabelLegend = messReihe.BoxPlotDaten.YAxisLabelLegend;
                    if (this.Project.BoxPlotChartModel != null)
                    {
                        this.Project.BoxPlotChartModel.YLabelLegend = this.YLabelLegend;

                    }
                }

                // Writes the Y legend to the chart model again even when it is null, so a null
                // legend clears the chart model's value while YLabelLegend keeps its old one.
                if (this.Project.BoxPlotChartModel != null)
                {
                    this.Project.BoxPlotChartModel.YLabelLegend = messReihe.BoxPlotDaten.YAxisLabelLegend;
                }
            }
            catch (Exception exception)
            {
                BrarerixLogger.LogBook.LogEntry(" SetDefaultXYLabelText(AW40)", exception);
            }
        }

        private void InitSelectedComboBoxItem()
        {

            foreach (var charge in this.Project.Charges)
            {
                try
                {
                    var comboIndex = this.Project.SelectedBoxPlotComboBoxIndex;
                    // Every charge gets the same combo item at SelectedBoxPlotComboBoxIndex; an
                    // index past the end makes ElementAt throw, and the exception is logged per
                    // charge so the loop goes on.
                    if (comboIndex >= 0 && this.Project.BoxPlotComboItems.Count > 0)
                    {
                        var item = this.Project.BoxPlotComboItems.ElementAt(comboIndex);
                        charge?.ChargeFileCsvData?.SetBoxPlotSelectedItem(item);
                    }
                }
                catch (Exception exception)
                {
                    BrarerixLogger.LogBook.LogEntry(" SetSelectedBoxPlotItem(FE40)", exception);
                }
            }
        }
        /// <summary>
        /// Sets the chart model's Y range from the series' stored YAxisMinimum and YAxisMaximum,
        /// first computing and storing them when both are 0.
        /// </summary>
        private void CalculateTheMinimumAndMaximumOfYAxis(ABrarerixMessReihe messReihe, System.Collections.Generic.List<double> listMinimums, System.Collections.Generic.List<double> listMaximums)
        {
            if (messReihe == null)
            {
                return;
            }
            // Any non-zero stored bound counts as already set and is used unchanged, so a range
            // computed on an earlier run persists on the series.
            if (messReihe.BoxPlotDaten.YAxisMinimum != 0 || messReihe.BoxPlotDaten.YAxisMaximum != 0)
            {
                this.Project.BoxPlotChartModel.YMinimum = messReihe.BoxPlotDaten.YAxisMinimum;
                this.Project.BoxPlotChartModel.YMaximum = messReihe.BoxPlotDaten.YAxisMaximum;
                return;
            }
            // The padding factors move both bounds outward: a positive minimum is reduced, and a
            // negative minimum grows in magnitude.
            var factor_less = 0.98d;
            var factor_more = 1.02d;
            if (messReihe.BoxPlotDaten.YAxisMinimum > 20)
            {
                factor_less = 0.992d;
            }
            if (messReihe.BoxPlotDaten.YAxisMaximum > 20)
            {
                factor_more = 1.005d;
            }
            if (listMinimums.Count > 0)
            {
                // Example: minimums 3 and 5 give 3 × 0.98 = 2.94; a minimum of -4 gives -4 × 1.02
                // = -4.08, still below the data.
                messReihe.BoxPlotDaten.YAxisMinimum = listMinimums.Min();
                if (messReihe.BoxPlotDaten.YAxisMinimum > 0)
                {
                    messReihe.BoxPlotDaten.YAxisMinimum = factor_less * messReihe.BoxPlotDaten.YAxisMinimum;
                }
                else
                {
                    messReihe.BoxPlotDaten.YAxisMinimum = factor_more * messReihe.BoxPlotDaten.YAxisMinimum;
                }
            }

            if (listMaximums.Count > 0)
            {
                // Example: maximums 10 and 12 give 12 × 1.02 = 12.24; a maximum of -2 gives -2 ×
                // 0.98 = -1.96, still above the data.
                messReihe.BoxPlotDaten.YAxisMaximum = listMaximums.Max();
                if (messReihe.BoxPlotDaten.YAxisMaximum > 0)
                {
                    messReihe.BoxPlotDaten.YAxisMaximum = factor_more * messReihe.BoxPlotDaten.YAxisMaximum;
                }
                else
                {
                    messReihe.BoxPlotDaten.YAxisMaximum = factor_less * messReihe.BoxPlotDaten.YAxisMaximum;
                }
            }

            this.Project.BoxPlotChartModel.YMinimum = messReihe.BoxPlotDaten.YAxisMinimum;
            this.Project.BoxPlotChartModel.YMaximum = messReihe.BoxPlotDaten.YAxisMaximum;
        }
    }
}

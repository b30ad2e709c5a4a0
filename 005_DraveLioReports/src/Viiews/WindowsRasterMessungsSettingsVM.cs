/*
 * WPF view model for the text-style settings of a report section: font weight index, font size and
 * text color, plus a color-value range and a summary-label flag. The constructor reads
 * CurrentViewMode once from IReportCommonService and uses it to pick which tab's stored settings
 * to load, with a different default font size for each mode. AcceptCommand later writes the values
 * back to the tab chosen by that same mode. It also writes the raster text color and the
 * summary-label flag. All three commands can always execute.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Reports.Models;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Windows.Media;
using Color = DraveLio.Interfaces.V1.Model.BrarerixColor;
using Resources = DraveLio.Core.Resources.Resources;

namespace DraveLio.Reports.Viiews
{
    public class WindowsRasterMessungsSettingsVM : BindableBase
    {
        #region Private members

        private int m_IndexSelectedColor;
        private double m_StartColorValue;
        /// <summary>
        /// With the start value at its default of 0, this default range gives TickFrequency = 100 /
        /// 8 = 12.5.
        /// </summary>
        private double m_EndColorValue = 100.0;
        private int m_TextFontSize;
        private int m_TextFontWeightIndex;
        private IProjectReport _projectReport;
        /// <summary>
        /// Public instance fields, not properties, so changing them raises no change notification.
        /// </summary>
        public int MAXIMUM_SLIDER_VALUE = 500;
        public int MINIMUM_SLIDER_VALUE = -40;
        private ObservableCollection<string> m_ListTextFontWeights = new ObservableCollection<string>();
        private bool _ShowSummaryTextLabel;
        private ObservableCollection<string> m_ListColorMaps = new ObservableCollection<string>();
        private ObservableCollection<IReportMaterial> _ListMaterialToBeExported = new ObservableCollection<IReportMaterial>();
        private string _TextReportSummary;

        #endregion

        public WindowsRasterMessungsSettingsVM(IProjectReport projectReport)
        {
            ProjectReport = projectReport;
            // Stored settings keep TextFontWeightIndex as a position in this list, so the order of
            // these four adds decides what a saved index means.
            ListTextFontWeights.Add(Resources.TextFontWeightSizeNormal);     // Index 0
            ListTextFontWeights.Add(Resources.TextFontWeightSizeLight);      // Index 1
            ListTextFontWeights.Add(Resources.TextFontWeightSizeBold);       // Index 2
            ListTextFontWeights.Add(Resources.TextFontWeightSizeMedium);     // Index 3

            FontWeightsSelectionCommand = new BrarerixDelegateCommand(this.ExecuteFontWeightsSelectionCommand, p => true);
            SelectedColorChangedCommand = new BrarerixDelegateCommand(this.DoColorPickerSelectionCommand, p => true);
            AcceptCommand = new BrarerixDelegateCommand(this.DoAcceptCommand, p => true);

            // Dereferences projectReport.Name, so the constructor requires a non-null project
            // report.
            TextReportSummary = string.Format(Resources.TextReportSummaryHeader,projectReport.Name);
                
            // Read only here; DoAcceptCommand relies on this value to write back to the same tab
            // it loaded from.
            CurrentViewMode = DialogIoc.Instance.Resolve<IReportCommonService>().CurrentDisplayModel;

            // If any link in the settings chain is missing, the weight index falls back to 1 (the
            // second list entry) and the size to the mode's default. TextColor becomes null. For a
            // mode that matches none of these branches, the index and size stay 0 and the color
            // stays unset.
            if (CurrentViewMode == CurrentViewMode.VIEW_CHARGE)
            {
                TextFontWeightIndex = AppDataContext.BrarerixApp?.AppAxisGlobalSettings?.ReportSectionSettings?.TabChargeSettings?.TextFontWeightsIndex ?? 1;
                TextFontSize = AppDataContext.BrarerixApp?.AppAxisGlobalSettings?.ReportSectionSettings
                               ?.TabChargeSettings?.TextFontSize ?? 24;
                TextColor = AppDataContext.BrarerixApp?.AppAxisGlobalSettings?.ReportSectionSettings
                               ?.TabChargeSettings?.TextColor;
            }
            else if (CurrentViewMode == CurrentViewMode.VIEW_HISTORY)
            {
                TextFontWeightIndex = AppDataContext.BrarerixApp?.AppAxisGlobalSettings?.ReportSectionSettings?.TabHistorySettings?.TextFontWeightsIndex ?? 1;
                TextFontSize = AppDataContext.BrarerixApp?.AppAxisGlobalSettings?.ReportSectionSettings
                                   ?.TabHistorySettings?.TextFontSize ?? 20;
                TextColor = AppDataContext.BrarerixApp?.AppAxisGlobalSettings?.ReportSectionSettings
                    ?.TabHistorySettings?.TextColor;
            }
            else if (CurrentViewMode == CurrentViewMode.VIEW_RASTERMessung)
            {
                TextFontWeightIndex = AppDataContext.BrarerixApp?.AppAxisGlobalSettings?.ReportSectionSettings?.TabSummarySettings?.TextFontWeightsIndex ?? 1;
                TextFontSize = AppDataContext.BrarerixApp?.AppAxisGlobalSettings?.ReportSectionSettings
                                   ?.TabSummarySettings?.TextFontSize ?? 11;
                TextColor = AppDataContext.BrarerixApp?.AppAxisGlobalSettings?.ReportSectionSettings
                    ?.TabSummarySettings?.TextColor;
            }

            // Fills a list of five choices; IndexSelectedColor holds a separate selection index
            // and is not tied to this list in this class.
            ListColorMaps.Add(Resources.TextSelectionNumber0ne);
            ListColorMaps.Add(Resources.TextSelectionNumberTwo);
            ListColorMaps.Add(Resources.TextSelectionNumberThree);
            ListColorMaps.Add(Resources.TextSelectionNumberFourth);
            ListColorMaps.Add(Resources.TextSelectionNumberFifth);
        }

        private void DoColorPickerSelectionCommand(object obj)
        {
            // The as cast unboxes only a boxed System.Windows.Media.Color; any other argument is
            // ignored. Only R, G and B are copied, so the alpha channel is dropped.
            var mColor = obj as System.Windows.Media.Color?;
            if (mColor != null) TextColor = new Color(mColor.Value.R, mColor.Value.G, mColor.Value.B);
        }

        /// <summary>
        /// wird am Ende des wizards ausgeführt
        /// </summary>
        /// <param name="sender"></param>
        private void DoAcceptCommand(object sender)
        {
            // The wizard's final color can arrive as the command parameter; a non-color parameter
            // keeps the current TextColor.
            var mColor = sender as System.Windows.Media.Color?;
            if (mColor != null) TextColor = new Color(mColor.Value.R, mColor.Value.G, mColor.Value.B);

            // Unlike the constructor, this path has no null checks, so BrarerixApp, its settings
            // and the tab settings for the current mode must all exist.
            if (CurrentViewMode == CurrentViewMode.VIEW_CHARGE)
            {
                AppDataContext.BrarerixApp.AppAxisGlobalSettings.ReportSectionSettings.TabChargeSettings.TextFontWeightsIndex =
                    TextFontWeightIndex;
                AppDataContext.BrarerixApp.AppAxisGlobalSettings.ReportSectionSettings.TabChargeSettings.TextFontSize = TextFontSize;

                AppDataContext.BrarerixApp.AppAxisGlobalSettings.ReportSectionSettings.TabChargeSettings.TextColor = TextColor;

            }
            else if (CurrentViewMode == CurrentViewMode.VIEW_HISTORY)
            {
                AppDataContext.BrarerixApp.AppAxisGlobalSettings.ReportSectionSettings.TabHistorySettings.TextFontWeightsIndex =
                    TextFontWeightIndex;
                AppDataContext.BrarerixApp.AppAxisGlobalSettings.ReportSectionSettings.TabHistorySettings.TextFontSize = TextFontSize;
                AppDataContext.BrarerixApp.AppAxisGlobalSettings.ReportSectionSettings.TabHistorySettings.TextColor = TextColor;

            }
            else if (CurrentViewMode == CurrentViewMode.VIEW_RASTERMessung)
            {
                AppDataContext.BrarerixApp.AppAxisGlobalSettings.ReportSectionSettings.TabSummarySettings.TextFontWeightsIndex =
                    TextFontWeightIndex;
                AppDataContext.BrarerixApp.AppAxisGlobalSettings.ReportSectionSettings.TabSummarySettings.TextFontSize =
                    TextFontSize;
                AppDataContext.BrarerixApp.AppAxisGlobalSettings.ReportSectionSettings.TabSummarySettings.TextColor =
                    TextColor;
            }
            // Written for every mode, including ones that match no branch above, so the last
            // accepted color always becomes the raster text color.
            AppDataContext.BrarerixApp.AppAxisGlobalSettings.RasterMessungTextColor = TextColor;
            AppDataContext.BrarerixApp.AppAxisGlobalSettings.ReportSectionSettings.ShowSummaryTextLabel = ShowSummaryTextLabel;
        }

        private void ExecuteFontWeightsSelectionCommand(object obj)
        {
            // Only a boxed int matches; a string or other parameter leaves the index unchanged.
            int? mIndex = obj as int?;
            if (mIndex.HasValue)
                TextFontWeightIndex = mIndex.Value;
        }

        #region  public properties
        public CurrentViewMode CurrentViewMode { get; private set; }



        public double EndColorValue
        {
            get { return m_EndColorValue; }
            set { SetProperty(ref m_EndColorValue, value); }
        }

        public BrarerixDelegateCommand FontWeightsSelectionCommand { get; }


        public int IndexSelectedColor
        {
            get { return m_IndexSelectedColor; }
            set { SetProperty(ref m_IndexSelectedColor, value); }
        }

        public ObservableCollection<string> ListColorMaps
        {
            get { return m_ListColorMaps; }
            // Replacing the collection raises no change notification, unlike ListTextFontWeights.
            set { m_ListColorMaps = value; }
        }


        public ObservableCollection<IReportMaterial> ListMaterialToBeExported
        {
            get { return _ListMaterialToBeExported; }
            set { SetProperty(ref _ListMaterialToBeExported, value); }
        }

        public ObservableCollection<string> ListTextFontWeights
        {
            get { return m_ListTextFontWeights; }
            set { SetProperty(ref m_ListTextFontWeights, value); }
        }

        public IProjectReport ProjectReport
        {
            get
            {
                return _projectReport;
            }

            set
            {
                SetProperty(ref _projectReport, value);
            }
        }

        public BrarerixDelegateCommand SelectedColorChangedCommand { get; }

        public bool ShowSummaryTextLabel
        {
            get
            {
                return _ShowSummaryTextLabel;
            }

            set
            {
                SetProperty(ref _ShowSummaryTextLabel, value);
            }
        }

        public double StartColorValue
        {
            get { return m_StartColorValue; }
            set { SetProperty(ref m_StartColorValue, value); }
        }

        /// <summary>
        /// Plain auto-property: setting it from the color commands raises no change notification.
        /// </summary>
        public Color TextColor { get; internal set; }

        public int TextFontSize
        {
            get { return m_TextFontSize; }
            set { SetProperty(ref m_TextFontSize, value); }
        }


        /// <summary>
        /// Sets the field and raises the notification directly, without going through SetProperty.
        /// </summary>
        public int TextFontWeightIndex
        {
            get { return m_TextFontWeightIndex; }
            set
            {
                m_TextFontWeightIndex = value;
                OnNotifyPropertyChanged();
            }
        }

        public string TextReportSummary
        {
            get
            {
                return _TextReportSummary;
            }

            set
            {
                _TextReportSummary = value;
                OnNotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Splits the color range into eight steps: 0 to 100 gives 12.5, and -40 to 500 gives 67.5.
        /// An empty range would give 0, so 0.1 is used instead. It is recomputed on every read and
        /// is negative when EndColorValue is below StartColorValue.
        /// </summary>
        public float TickFrequency
        {
            get
            {
                var mStep = (float)(EndColorValue - StartColorValue) / 8.0f;

                if (mStep == 0)
                {
                    mStep = 0.1f;
                }
                return mStep;
            }
        }

        public BrarerixDelegateCommand AcceptCommand { get; }


        #endregion
    }
}

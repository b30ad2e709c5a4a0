/*
 * Code-behind for the raster settings dialog. The constructor fills the controls from the view
 * model and from the app-wide global settings, and the color list combo box drives a gradient
 * preview. OK sets DialogResult to true, writes the chosen text color and color index back to the
 * global settings, keeps the start value below the end value, runs the view model's accept command
 * and announces a color map change through the report service. Cancel only sets DialogResult to
 * false.
 */
using System.Windows;
using System.Windows.Controls;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.UIs.Interfaces;

namespace DraveLio.Reports.Viiews
{
    /// <summary>
    /// Interaktionslogik für WindowsRasterMessungsSettings.xaml
    /// </summary>
    public partial class WindowsRasterMessungsSettings : Window
    {

        public WindowsRasterMessungsSettingsVM ViewModel { get; }

        public WindowsRasterMessungsSettings(WindowsRasterMessungsSettingsVM viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;
            DataContext = ViewModel;

            var textcolor = viewModel.TextColor;
            // Without a stored text color, the picker keeps its default color.
            if (textcolor is not null)
                colorPickerUI.SelectedColor = System.Windows.Media.Color.FromRgb(textcolor.Red, textcolor.Green, textcolor.Blue);

            InitializeGridBrushesColor();

            if (AppDataContext.BrarerixApp?.AppAxisGlobalSettings?.ReportSectionSettings != null)
            {
                ViewModel.ShowSummaryTextLabel = AppDataContext.BrarerixApp.AppAxisGlobalSettings.ReportSectionSettings.ShowSummaryTextLabel;
                comboBoxFontWeights.SelectedIndex = ViewModel.TextFontWeightIndex;
            }

            // IsLoaded is still false here, so setting SelectedIndex does not reach the selection
            // handler's preview update.
            if (AppDataContext.BrarerixApp?.AppAxisGlobalSettings?.ReportRasterSettings is not null)
                comboBoxColorsList.SelectedIndex = AppDataContext.BrarerixApp.AppAxisGlobalSettings.ReportRasterSettings.RasterMessungIndexSelectedColor;

            InitializeGridBrushesColor();
        }

        private void customTickbar_Loaded(object sender, RoutedEventArgs e) => InitializeTickFrequencyValues();
        private void InitializeTickFrequencyValues()
        {
            // Without a project or a value boundary, the tick bar keeps its XAML defaults.
            if (ViewModel?.ProjectReport?.CurrentValuesBoundary is not null)
            {
                customTickbar.Minimum = ViewModel.ProjectReport.CurrentValuesBoundary.Minimum;
                customTickbar.Maximum = ViewModel.ProjectReport.CurrentValuesBoundary.Maximum;
                customTickbar.TickFrequency = ViewModel.ProjectReport.CurrentValuesBoundary.TickFrequency;
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e) => DialogResult = false;

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // The rest of this handler still runs after DialogResult is set, so the settings below
            // are saved as the window closes.
            DialogResult = true;
            var textcolor = AppDataContext.BrarerixApp?.AppAxisGlobalSettings?.RasterMessungTextColor;
            // The text color is written back only when the global settings already hold one; a
            // null picker color leaves it unchanged.
            if (AppDataContext.BrarerixApp is not null && textcolor is not null)
            {
                var selected = colorPickerUI.SelectedColor;
                if (selected is not null)
                    AppDataContext.BrarerixApp.AppAxisGlobalSettings.RasterMessungTextColor = new Interfaces.V1.Model.BrarerixColor(selected.Value.R, selected.Value.G, selected.Value.B);
            }

            // Forces the start to be below the end. For example, start 5 and end 5 gives end 6,
            // and start 8 and end 3 gives end 9.
            if (!(ViewModel.StartColorValue < ViewModel.EndColorValue))
                ViewModel.EndColorValue = (ViewModel.StartColorValue + 1);

            ViewModel.AcceptCommand.Execute(colorPickerUI.SelectedColor);

            SaveReportSelectedColor();

            // This is raised after the index is saved, so ColorMapChanged subscribers read the new
            // RasterMessungIndexSelectedColor.
            DialogIoc.Instance.Resolve<IReportCommonService>().PublishColorMapChanged();
        }
        private void brarerixRangeSlider_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Selectiv change arguments
        /// </summary>
        private void CombBoxColorsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips programmatic changes made while the constructor runs, and reacts only to
            // changes made after the window has loaded.
            if (!IsLoaded) return;

            if (comboBoxColorsList.SelectedIndex >= 0)
            {
                // Picking a color switches the app's grid report view to ColorsGridMap mode.
                AppDataContext.BrarerixApp.GridReportViewMode = Interfaces.V1.Model.EReportViewMode.ColorsGridMap;
                InitializeGridBrushesColor(comboBoxColorsList.SelectedIndex);
            }
        }


        /// <summary>
        /// Save selected color
        /// </summary>
        private void SaveReportSelectedColor()
        {
            ViewModel.IndexSelectedColor = comboBoxColorsList.SelectedIndex;
            // The index is stored in the view model and in the global settings; the next dialog's
            // constructor reads it from there.
            AppDataContext.BrarerixApp.AppAxisGlobalSettings.ReportRasterSettings.RasterMessungIndexSelectedColor = comboBoxColorsList.SelectedIndex;
        }

        /// <summary>
        /// Grid Raw color
        /// </summary>
        private void InitializeGridBrushesColor(int index = -1)
        {
            // DialogViewsState decides which brush an index gives, including the default -1 that
            // the constructor passes.
            var linearBrushes = DialogViewsState.GetReportsLinearBrushesByIndex(index);
            borderGraduientBrush.Background = linearBrushes;
        }
    }
}

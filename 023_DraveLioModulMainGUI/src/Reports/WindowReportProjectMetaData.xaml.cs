using System.Windows;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Modul.MainGUI.Reports
{
    /// <summary>
    /// Edits the name and description of the selected raster report project; OK closes with a true
    /// result and the caller saves them.
    /// </summary>
    public partial class WindowReportProjectMetaData : Window
    {
        public WindowReportProjectMetaData()
        {
            InitializeComponent();
            var project = DialogIoc.Instance.Resolve<IReportCommonService>().ReportProjectFolder?.SelectedReportProject;
            DataContext = ViewModel = new WindowReportProjectMetaDataVm
            {
                ReportProjectName = project?.Name,
                ReportProjectDescription = project?.Description
            };
        }

        public WindowReportProjectMetaDataVm ViewModel { get; }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }

    public class WindowReportProjectMetaDataVm : BindableBase
    {
        public string ReportProjectName { get; set; }

        public string ReportProjectDescription { get; set; }
    }
}

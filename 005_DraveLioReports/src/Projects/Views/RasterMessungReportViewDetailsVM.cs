using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Reports.Models;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Reports.Converters;

namespace DraveLio.Reports.Projects.Views
{
    /// <summary>
    /// View model of the details tab: the material chosen in the explorer's combo box and the
    /// selected charge's grid drawn for it.
    /// </summary>
    public class RasterMessungReportViewDetailsVM : BindableBase
    {
        private readonly RasterMessungReportViewDetails m_View;
        private string m_Title;

        public RasterMessungReportViewDetailsVM(RasterMessungReportViewDetails view)
        {
            m_View = view;
        }

        public IReportCommonService ReportService => DialogIoc.Instance.Resolve<IReportCommonService>();

        public IProjectReport ProjectReport => ReportService.ReportProjectFolder?.SelectedReportProject;

        public string Title
        {
            get => m_Title;
            private set => SetProperty(ref m_Title, value);
        }

        /// <summary>Makes the material the project's selected one, with its colour range.</summary>
        public void AddSelectedMaterial(IReportMaterial material)
        {
            if (ProjectReport == null || material == null)
            {
                return;
            }

            ProjectReport.SelectedMaterial = material;
            ProjectReport.UpdateDefaultMaterialMinimumMaximum();
        }

        public void Refresh()
        {
            var charge = ProjectReport?.SelectedReportCharge;
            Title = charge == null ? string.Empty : charge.Name + " - " + AppDataContext.GetNonNullString(ProjectReport.SelectedMaterial?.DescriptionExtended);
            m_View.BorderChargeGrid.Child = charge == null ? null : ReportBorderGridUtils.GenerateChargeGridWithBorderBars(ProjectReport, charge);
        }
    }
}

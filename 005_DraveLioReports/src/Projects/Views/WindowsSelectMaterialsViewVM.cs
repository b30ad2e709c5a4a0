using System.Collections.ObjectModel;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Reports.Models;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Reports.Projects.Views
{
    /// <summary>
    /// View model of the material choice before a grid report is made: the report project's
    /// materials, each with its IsReported flag, which the report snapshots follow.
    /// </summary>
    public class WindowsSelectMaterialsViewVM : BindableBase
    {
        public WindowsSelectMaterialsViewVM(IProjectReport projectReport)
        {
            ProjectReport = projectReport;
        }

        public IProjectReport ProjectReport { get; }

        public ObservableCollection<IReportMaterial> ListMaterials => ProjectReport?.ListUniqueMaterials;
    }
}

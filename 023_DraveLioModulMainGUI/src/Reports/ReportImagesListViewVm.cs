using System.Collections.ObjectModel;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Modul.MainGUI.Reports
{
    /// <summary>
    /// The report images of the selected charge, which the charge report tab pages through.
    /// </summary>
    public class ReportImagesListViewVm : BindableBase
    {
        public ReportImagesListViewVm(ReportImagesListView view)
        {
            View = view;
        }

        public ReportImagesListView View { get; }

        public ObservableCollection<ReportImage> ReportImages =>
            (DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel)?.SelectedCharge?.ListReportImages;
    }
}

/*
 * Tracks whether report functions are available and relays report requests to subscribers as
 * events. Availability is granted when a device's article list contains the report article number,
 * when a caller reports it found, or when the user is an administrator; every check raises
 * ReportFunctionChecked with the result. The open-report events carry the current availability as
 * well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static DraveLio.Interfaces.V1.AppDataContext;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Extension.ServiceAccess.Services
{
    public class DraveLioReportService : BindableBase, IDraveLioReportService
    {


        #region Private fields
        /// <summary>
        /// Article number whose presence in a device's article list unlocks the report functions.
        /// </summary>
        private const string ReportFunctionArtikelNumber = "30003082";
        private bool _isReportAvailabe = false;
        #endregion Private Fields


        #region IBrarerixReportFunctionsService
        public event EventHandler<MessReiheSelectedEventArgs> MessReiheSelected;
        public event EventHandler<ReportFunctionCheckedEventArgs> ReportFunctionChecked;
        public event EventHandler<ReportFunctionCheckedEventArgs> StandardReportOpenThroughKeys;
        public event EventHandler<ReportFunctionCheckedEventArgs> RasterMessungReportOpenThroughKeys;

        public bool IsReportFunctionsAvailabe
        {
            get => _isReportAvailabe;
            private set => SetProperty(ref _isReportAvailabe, value);
        }

        public void CheckReportFunctionsAvailable(bool isReportFunctionFound)
        {
            // Administrators always get report functions, whatever the check found.
            IsReportFunctionsAvailabe = isReportFunctionFound || MainViewModel.IsAdministrator;
            ReportFunctionChecked?.Invoke(this, new ReportFunctionCheckedEventArgs(DateTime.Now, IsReportFunctionsAvailabe));
        }

        public void CheckReportFunctionsAvailable(List<string> listArtikelnNummern)
        {
            // A null list counts as empty; an exact, case-sensitive match is needed, so
            // ["30003082"] gives true and [" 30003082"] gives false.
            var result = (listArtikelnNummern??new List<string>()).Where(item => item.Equals(ReportFunctionArtikelNumber)).FirstOrDefault() != null;
            IsReportFunctionsAvailabe = result || MainViewModel.IsAdministrator;
            ReportFunctionChecked?.Invoke(this, new ReportFunctionCheckedEventArgs(DateTime.Now, IsReportFunctionsAvailabe));
        }

        public void PublishMessReiheSelecte(IMessReihe messReihe)
        {
            MessReiheSelected?.Invoke(this,new MessReiheSelectedEventArgs(DateTime.Now, messReihe));
        }

        public void PublishOpenStandardReportThroughKeys()
        {
            // Both open-report events pass the last computed availability instead of checking it
            // again.
            StandardReportOpenThroughKeys?.Invoke(this, new ReportFunctionCheckedEventArgs(DateTime.Now, IsReportFunctionsAvailabe));
        }

        public void PublishOpenRasterMessungReportThroughKeys()
        {
            RasterMessungReportOpenThroughKeys?.Invoke(this, new ReportFunctionCheckedEventArgs(DateTime.Now, IsReportFunctionsAvailabe));
        }

        #endregion IBrarerixReportFunctionsService
    }
}

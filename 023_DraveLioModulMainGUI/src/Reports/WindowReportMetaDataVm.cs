/*
 * View model holding editable copies of a report image's title and footer. The constructor copies
 * both from the image, so reportImage must not be null. Bindings change only the copies until
 * UpdateTitleAndFooter writes them back to the same image.
 */
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Interfaces.V1.Reports;

namespace DraveLio.Modul.MainGUI.Reports
{
    public class WindowReportMetaDataVm : BindableBase
    {
        #region members

        private string _footer;
        private string _title;

        #endregion members

        #region ctor

        public WindowReportMetaDataVm(ReportImage reportImage)
        {
            ReportImage = reportImage;
            Footer = reportImage.Footer;
            Title = reportImage.Title;
        }

        #endregion ctor

        #region properties

        public string Footer
        {
            get
            {
                return _footer;
            }
            set
            {
                SetProperty(ref _footer, value);
            }
        }

        public ReportImage ReportImage { get; }

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                SetProperty(ref _title, value);
            }
        }

        #endregion properties

        #region methods

        /// <summary>
        /// Both values are written even if they are unchanged, and nothing else on the image is
        /// touched.
        /// </summary>
        public void UpdateTitleAndFooter()
        {
            ReportImage.Title = Title;
            ReportImage.Footer = Footer;
        }

        #endregion methods
    }
}

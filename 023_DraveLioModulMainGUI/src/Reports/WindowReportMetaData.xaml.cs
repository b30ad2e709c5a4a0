/*
 * Dialog for editing the title and footer of one report image. The view model works on copies of
 * both texts. OK sets a true dialog result and then copies them onto the image, while Cancel sets
 * false and leaves the image untouched.
 */
using System.Windows;
using System.Windows.Controls;

using DraveLio.Interfaces.V1.Reports;

namespace DraveLio.Modul.MainGUI.Reports
{
    /// <summary>
    /// Interaction logic for WindowReportMetaData.xaml
    /// </summary>
    public partial class WindowReportMetaData : Window
    {
        #region members

        private readonly WindowReportMetaDataVm _reportImageVm;

        #endregion members

        #region ctor

        public WindowReportMetaData(ReportImage reportImage)
        {
            InitializeComponent();
            Title = Core.Resources.Resources.TextReportImageEditMetaDataDescription;
            _reportImageVm = new WindowReportMetaDataVm(reportImage);
            DataContext = _reportImageVm;
        }

        #endregion ctor

        #region methods

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a modal window closes it, but this handler keeps running, so
            // the copy below still takes place.
            DialogResult = true;
            _reportImageVm.UpdateTitleAndFooter();
        }

        #endregion methods
    }
}

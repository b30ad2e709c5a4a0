/*
 * Gives the view a new ReportImagesListViewVm each time it loads. It also keeps the
 * flipViewListImages control on the same data context as the view, clearing the control's
 * selection whenever that context is replaced.
 */
using System.Windows;
using System.Windows.Controls;

namespace DraveLio.Modul.MainGUI.Reports
{
    /// <summary>
    /// Interaction logic for ReportImagesListView.xaml
    /// </summary>
    public partial class ReportImagesListView : UserControl
    {
        public ReportImagesListView()
        {
            InitializeComponent();
            this.flipViewListImages.DataContextChanged += (sender, args) =>
            {
                this.flipViewListImages.SelectedItem = null;
                this.flipViewListImages.DataContext = this.DataContext;
            };

            // WPF can raise Loaded more than once, so each load replaces the view model. The
            // selection is cleared and the flip view is detached first, so it does not keep an
            // item from the old context.
            this.Loaded += (sender, args) =>
            {
                this.flipViewListImages.SelectedItem = null;
                this.flipViewListImages.DataContext = null;
              this.DataContext=  new ReportImagesListViewVm(this);
                this.flipViewListImages.DataContext = this.DataContext;

            };
        }
    }
}

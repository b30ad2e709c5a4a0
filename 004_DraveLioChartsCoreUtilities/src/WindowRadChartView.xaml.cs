/*
 * A WPF window whose layout comes from its XAML, which InitializeComponent loads in the
 * constructor.
 */
using System.Windows;
using DraveLio.Interfaces.V1.UIControls;

namespace DraveLio.Charts.Core.Utilities
{
    /// <summary>
    /// Interaction logic for WindowRadChartView.xaml
    /// </summary>
    public partial class WindowRadChartView : Window
    {
        public WindowRadChartView()
           => InitializeComponent();
    }
}

/*
 * Code-behind for a bar chart control: a button shows a help dialog, and a context menu is
 * attached to RadBarChart. The menu is built from the DataContext cast to
 * TelerikBarChartViewViewModel, both on load and on every opening, so it follows the data context
 * of that moment.
 */
using DraveLio.Core.Resources;
using DraveLio.UIs.Interfaces.Controls;

using System.Windows;
using System.Windows.Controls;

namespace DraveLio.BarCharts.Utilities.barchartviews
{
	/// <summary>
	/// Interaction logic for TelerikBarChartView.xaml
	/// </summary>
	public partial class TelerikBarChartView : UserControl
	{
		#region Fields

		private BarChartContextMenusContainer contextMenu;

		#endregion Fields

		#region Constructors

		public TelerikBarChartView()
		{
			InitializeComponent();
		}

		#endregion Constructors

		#region Methods

		private void BtnBarChartToolTip_Click(object sender, RoutedEventArgs e)
		{
			SimpleToolTipWindow.ShowDialogBox(DraveLio.Core.Resources.Resources.TextChargeBarChartToolTipTitle, DraveLio.Core.Resources.Resources.TextChargeBarChartToolTipDescription);
		}

		private void RadBarChart_ContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			// Each opening replaces the previous container; a DataContext of another type passes
			// null.
			contextMenu = new BarChartContextMenusContainer(this.DataContext as TelerikBarChartViewViewModel);
            RadBarChart.ContextMenu = contextMenu.MainContextMenu;
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			// This sets a menu on the chart before any opening event has fired.
			contextMenu = new BarChartContextMenusContainer(this.DataContext as TelerikBarChartViewViewModel);
			RadBarChart.ContextMenu = contextMenu.MainContextMenu;
		}
		#endregion Methods
	}
}

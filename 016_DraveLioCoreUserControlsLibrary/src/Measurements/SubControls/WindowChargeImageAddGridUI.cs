using DraveLio.Extension.ViewModel;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace DraveLio.Core.UserControls.Library.Measurements.SubControls
{
	public partial class WindowChargeImageAddGridUI : Window, IComponentConnector
	{
		public WindowChargeImageAddGridUI(DraveLioProViewModel viewmodel)
		{
			this.InitializeComponent();
			this.ViewModel = viewmodel;
			base.DataContext = this.ViewModel;
			FormChargeMetaDataSetting child = new FormChargeMetaDataSetting(this.ViewModel);
			this.borderSubControlChargeImageUI.Child = child;
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			base.DialogResult = new bool?(false);
		}

		private void btnOK_Click(object sender, RoutedEventArgs e)
		{
			base.DialogResult = new bool?(true);
		}

		private DraveLioProViewModel ViewModel;

	}
}

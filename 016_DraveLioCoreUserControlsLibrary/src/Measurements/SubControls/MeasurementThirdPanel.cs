using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Model;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace DraveLio.Core.UserControls.Library.Measurements.SubControls
{
	public partial class MeasurementThirdPanel : UserControl, IComponentConnector
	{
		public MeasurementThirdPanel(DraveLioProViewModel viewModel)
		{
			this.InitializeComponent();
			this.ViewModel = viewModel;
		}

		private childItem FindVisualChild<childItem>(DependencyObject obj) where childItem : DependencyObject
		{
			for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
			{
				DependencyObject child = VisualTreeHelper.GetChild(obj, i);
				if (child != null && child is childItem)
				{
					return (childItem)((object)child);
				}
				childItem childOfChild = this.FindVisualChild<childItem>(child);
				if (childOfChild != null)
				{
					return childOfChild;
				}
			}
			return default(childItem);
		}

		private DraveLioProViewModel ViewModel;

	}
}

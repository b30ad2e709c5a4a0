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
	public class MeasurementThirdPanel : UserControl, IComponentConnector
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

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (this._contentLoaded)
			{
				return;
			}
			this._contentLoaded = true;
			Uri resourceLocator = new Uri("/DraveLio.Core.UserControls.Library;component/measurements/subcontrols/measurementthirdpanel.xaml", UriKind.Relative);
			Application.LoadComponent(this, resourceLocator);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				this.firstColoum = (ColumnDefinition)target;
				return;
			case 2:
				this.borderProjectName = (Border)target;
				return;
			case 3:
				this.gridBorderProject = (Grid)target;
				return;
			case 4:
				this.columnBorder = (ColumnDefinition)target;
				return;
			case 5:
				this.txtProjectName = (TextBlock)target;
				return;
			case 6:
				this.txtSelectedDevice = (TextBlock)target;
				return;
			case 7:
				this.textBlockDocumentComments = (TextBox)target;
				return;
			default:
				this._contentLoaded = true;
				return;
			}
		}

		private DraveLioProViewModel ViewModel;

		internal ColumnDefinition firstColoum;

		internal Border borderProjectName;

		internal Grid gridBorderProject;

		internal ColumnDefinition columnBorder;

		internal TextBlock txtProjectName;

		internal TextBlock txtSelectedDevice;

		internal TextBox textBlockDocumentComments;

		private bool _contentLoaded;
	}
}

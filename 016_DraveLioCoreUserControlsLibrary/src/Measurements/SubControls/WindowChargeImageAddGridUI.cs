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
	public class WindowChargeImageAddGridUI : Window, IComponentConnector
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

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (this._contentLoaded)
			{
				return;
			}
			this._contentLoaded = true;
			Uri resourceLocator = new Uri("/DraveLio.Core.UserControls.Library;component/measurements/subcontrols/windowchargeimageaddgridui.xaml", UriKind.Relative);
			Application.LoadComponent(this, resourceLocator);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		internal Delegate _CreateDelegate(Type delegateType, string handler)
		{
			return Delegate.CreateDelegate(delegateType, this, handler);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				this.borderSubControlChargeImageUI = (Border)target;
				return;
			case 2:
				this.btnCancel = (Button)target;
				this.btnCancel.Click += this.btnCancel_Click;
				return;
			case 3:
				this.imgok = (Image)target;
				return;
			case 4:
				this.btnOk = (Button)target;
				this.btnOk.Click += this.btnOK_Click;
				return;
			case 5:
				this.imgNext = (Image)target;
				return;
			default:
				this._contentLoaded = true;
				return;
			}
		}

		private DraveLioProViewModel ViewModel;

		internal Border borderSubControlChargeImageUI;

		internal Button btnCancel;

		internal Image imgok;

		internal Button btnOk;

		internal Image imgNext;

		private bool _contentLoaded;
	}
}

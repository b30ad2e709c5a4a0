using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace DraveLio.Core.UserControls.Library.Measurements.SubControls
{
	public class ProjectFormular : UserControl, IComponentConnector
	{
		public ProjectFormular()
		{
			this.InitializeComponent();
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
			Uri resourceLocator = new Uri("/DraveLio.Core.UserControls.Library;component/measurements/subcontrols/projectformular.xaml", UriKind.Relative);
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
				this.treeviewProjects = (TreeView)target;
				return;
			case 2:
				this.treeviewItemRechnungAdresse = (TreeViewItem)target;
				return;
			case 3:
				this.treeviewItemBillingAdress = (RechnungAddress)target;
				return;
			case 4:
				this.treeViewItemClientAddress = (TreeViewItem)target;
				return;
			case 5:
				this.treeViewItemMeasSite = (TreeViewItem)target;
				return;
			case 6:
				this.treeViewItemOtherData = (TreeViewItem)target;
				return;
			default:
				this._contentLoaded = true;
				return;
			}
		}

		internal TreeView treeviewProjects;

		internal TreeViewItem treeviewItemRechnungAdresse;

		internal RechnungAddress treeviewItemBillingAdress;

		internal TreeViewItem treeViewItemClientAddress;

		internal TreeViewItem treeViewItemMeasSite;

		internal TreeViewItem treeViewItemOtherData;

		private bool _contentLoaded;
	}
}

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace DraveLio.Core.UserControls.Library.Measurements.SubControls
{
	public partial class ProjectFormular : UserControl, IComponentConnector
	{
		public ProjectFormular()
		{
			this.InitializeComponent();
		}

	}
}

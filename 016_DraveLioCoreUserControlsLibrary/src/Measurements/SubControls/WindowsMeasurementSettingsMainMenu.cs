using DraveLio.Extension.Utilities;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;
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
	public partial class WindowsMeasurementSettingsMainMenu : Window, IComponentConnector
	{
		public WindowsMeasurementSettingsMainMenu(DraveLioProViewModel viewModel, bool isAddingNewCharge)
		{
			this.InitializeComponent();
			this.ViewModel = viewModel;
			this.OnHook(isAddingNewCharge);
		}

		public Button BtnAccept
		{
			get
			{
				return this.btnMeasurementOk;
			}
		}

		public bool IsControlEnable
		{
			get
			{
				return (bool)base.GetValue(WindowsMeasurementSettingsMainMenu.IsControlEnableProperty);
			}
			set
			{
				base.SetValue(WindowsMeasurementSettingsMainMenu.IsControlEnableProperty, value);
			}
		}

		public Border MainBorderContent
		{
			get
			{
				return this.borderContent;
			}
		}

		private void btnMeasurementBack_Click(object sender, RoutedEventArgs e)
		{
			this.OnExecuteBackButtonMenu();
		}

		private void btnMeasurementCancel_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.ResetSelectedSensor();
				base.DialogResult = new bool?(false);
				if (this.ViewModel.TempObject != null)
				{
					this.ViewModel.TempObject = null;
				}
				if (this.ViewModel.ChargeNew != null)
				{
					this.ViewModel.ChargeNew = null;
				}
				if (this.ViewModel.ActualSelectedSensor != null)
				{
					this.ViewModel.ActualSelectedSensor = null;
				}
				this.ViewModel.BrarerixApp.CurrentProject.SelectedCharge.SensorRefFirstOrSecondMessKanal = null;
			}
			catch (Exception exception)
			{
				BrarerixLogger.LogBook.LogEntry("btnMeasurementCancel(133)", exception, "");
			}
		}

		private void btnMeasurementNext_Click(object sender, RoutedEventArgs e)
		{
			this.DoExecuteNavigateToNextMenu();
		}

		private void btnMeasurementOk_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				bool? flag = (this.viewNextPage as MeasurementSecondPanel)?.ViewModelContent?.IsPreconfiguredForGridMessung;
				bool flag2 = flag != null && !flag.Value;
				if (flag2 && this.SelectedImage != null)
				{
					this.SelectedImage.RowCount = 0;
					this.SelectedImage.ColumnCount = 0;
				}
				this.ResetSelectedSensor();
				if (((this.ViewModel.BrarerixApp != null) ? this.ViewModel.BrarerixApp.CurrentProject : null) != null && ((this.ViewModel.BrarerixApp.CurrentProject.SelectedCharge != null) ? this.ViewModel.BrarerixApp.CurrentProject.SelectedCharge.SensorRefFirstOrSecondMessKanal : null) != null)
				{
					this.ViewModel.BrarerixApp.CurrentProject.SelectedCharge.SensorRefFirstOrSecondMessKanal = null;
				}
				if (this.ViewModel.TempObject != null)
				{
					this.ViewModel.TempObject = null;
				}
				if (((this.ViewModel != null) ? this.ViewModel.ChargeNew : null) != null)
				{
					this.ViewModel.ChargeNew = null;
				}
				if (((this.ViewModel != null) ? this.ViewModel.ActualSelectedSensor : null) != null)
				{
					this.ViewModel.ActualSelectedSensor = null;
				}
			}
			catch (Exception exception)
			{
				BrarerixLogger.LogBook.LogEntry("btnMeasurementOk(133)", exception, "");
			}
			base.DialogResult = new bool?(true);
		}

		private void DoExecuteNavigateToNextMenu()
		{
			MainTabCtrlMeasurementSettings mainTabCtrlMeasurementSettings = this.borderContent.Child as MainTabCtrlMeasurementSettings;
			if (!(this.ViewModel.TempObject is ABrarerixMaterial))
			{
				this.btnMeasurementNext.BorderBrush = Brushes.Red;
				this.btnMeasurementNext.BorderThickness = new Thickness(1.5);
				string textMateialNoSelected = DraveLio.Core.Resources.Resources.TextMateialNoSelected;
				string textMateialNoSelectedDescription = DraveLio.Core.Resources.Resources.TextMateialNoSelectedDescription;
				UtilitiesHelper.ShowBalloonToolTipMessage(this.btnMeasurementNext, textMateialNoSelected, textMateialNoSelectedDescription, EErrorSeverity.KtError);
				return;
			}
			this.btnMeasurementNext.BorderBrush = Brushes.Gray;
			this.btnMeasurementNext.BorderThickness = new Thickness(0.5);
			if (mainTabCtrlMeasurementSettings != null)
			{
				this.viewNextPage = new MeasurementSecondPanel(this.ViewModel);
				(this.viewNextPage as MeasurementSecondPanel).IsControlEnable = this.IsControlEnable;
				this.btnMeasurementNext.IsEnabled = true;
				this.imgMeasurementNext.Visibility = Visibility.Visible;
			}
			else if (this.borderContent.Child is MeasurementSecondPanel)
			{
				MeasurementSecondPanel measurementSecondPanel = this.borderContent.Child as MeasurementSecondPanel;
				if (measurementSecondPanel != null && measurementSecondPanel.ViewModelContent != null)
				{
					this.ShowBalloonTipAndDisableOkButton();
				}
				this.viewNextPage = new MeasurementThirdPanel(this.ViewModel);
				this.btnMeasurementNext.IsEnabled = false;
				this.imgMeasurementNext.Visibility = Visibility.Hidden;
			}
			this.viewNextPage.DataContext = base.DataContext;
			this.borderContent.Child = this.viewNextPage;
			this.borderMeasBack.Visibility = Visibility.Visible;
			this.borderMeasBack.IsEnabled = true;
			this.btnMeasurementBack.Visibility = Visibility.Visible;
			this.btnMeasurementBack.IsEnabled = true;
			this.UpdateOkButton();
		}

		private void OnExecuteBackButtonMenu()
		{
			this.imgback.Visibility = Visibility.Hidden;
			this.borderMeasBack.Visibility = Visibility.Visible;
			this.UpdateOkButton();
			if (this.borderContent.Child is MeasurementSecondPanel)
			{
				this.viewNextPage = new MainTabCtrlMeasurementSettings();
				this.borderMeasBack.IsEnabled = false;
				this.btnMeasurementBack.IsEnabled = false;
				this.imgback.Visibility = Visibility.Hidden;
			}
			else if (this.borderContent.Child is MeasurementThirdPanel)
			{
				this.viewNextPage = new MeasurementSecondPanel(this.ViewModel);
				MeasurementSecondPanel measurementSecondPanel = this.viewNextPage as MeasurementSecondPanel;
				if (measurementSecondPanel != null)
				{
					measurementSecondPanel.IsControlEnable = this.IsControlEnable;
				}
				this.borderMeasBack.IsEnabled = true;
				this.btnMeasurementBack.IsEnabled = true;
				this.imgback.Visibility = Visibility.Visible;
			}
			this.viewNextPage.DataContext = this.ViewModel;
			this.borderContent.Child = this.viewNextPage;
			this.imgMeasurementNext.Visibility = Visibility.Visible;
			this.btnMeasurementNext.Visibility = Visibility.Visible;
			this.btnMeasurementNext.IsEnabled = true;
		}

		private void OnHook(bool isAddingNewCharge)
		{
			this.MinHeight = 600.0;
			this.MinWidth = 650.0;
			base.DataContext = this.ViewModel;
			if (isAddingNewCharge)
			{
				this.Title = DraveLio.Core.Resources.Resources.strAddNewMeasurement;
			}
			else
			{
				this.Title = DraveLio.Core.Resources.Resources.strEditNewMeasurment;
			}
			this.btnMeasurementBack.IsEnabled = false;
			base.Loaded += this.WindowsMeasurementSettingsMainMenu_Loaded;
			this.ViewModel.PropertyChanged += this.ViewModel_PropertyChanged;
		}

		private void ResetSelectedSensor()
		{
			ABrarerixCharge chargeNew = this.ViewModel?.SelectedCharge;
			int? num2 = chargeNew?.SensorListFirstMessKanal?.Count;
			if (num2.HasValue && num2.Value > 0)
			{
				this.ViewModel.TempObject = chargeNew?.SensorListFirstMessKanal[0].Material;
				this.ViewModel.BrarerixApp.CurrentProject.SelectedCharge.SensorRefFirstOrSecondMessKanal = chargeNew?.SensorListFirstMessKanal[0];
			}
		}

		private void ShowBalloonTipAndDisableOkButton()
		{
			MeasurementSecondPanel measurementSecondPanel = this.borderContent.Child as MeasurementSecondPanel;
			try
			{
				bool? flag = (measurementSecondPanel != null) ? measurementSecondPanel.ViewModelContent?.IsPreconfiguredForGridMessung : null;
				bool flag2 = this.ViewModel.SelectedCharge.ChargeFileConfigData.JsonConfig.rows < 2;
				if (flag == null)
				{
				}
				else
				{
					if (flag.Value && this.SelectedImage != null)
					{
						int rowCount = this.SelectedImage.RowCount;
						int columnCount = this.SelectedImage.ColumnCount;
						if (rowCount + columnCount < 3 || rowCount == 0 || columnCount == 0)
						{
							this.btnMeasurementNext.BorderBrush = Brushes.Red;
							this.btnMeasurementNext.BorderThickness = new Thickness(1.5);
							string textRowColumnSelectionTitle = DraveLio.Core.Resources.Resources.TextRowColumnSelectionTitle;
							string textRowColumnSelectionDescription = DraveLio.Core.Resources.Resources.TextRowColumnSelectionDescription;
							UtilitiesHelper.ShowBalloonToolTipMessage(measurementSecondPanel.GroupBoxRowColumnProperties, textRowColumnSelectionTitle, textRowColumnSelectionDescription, EErrorSeverity.KtWarning);
						}
						else
						{
							UtilitiesHelper.CloseBaloonToolTip();
						}
					}
					this.UpdateOkButton();
				}
			}
			catch (Exception exception)
			{
				BrarerixLogger.LogBook.LogEntry("show_tooltip(3005QA)", exception, "");
			}
		}

		private void UpdateOkButton()
		{
			if (CommonUtils.IsAsciiStringContent(this.ViewModel?.ChargeNew?.Name))
			{
				this.btnMeasurementOk.IsEnabled = true;
				this.imgok.IsEnabled = true;
				this.imgok.Visibility = Visibility.Visible;
				this.btnMeasurementOk.Visibility = Visibility.Visible;
				return;
			}
			this.btnMeasurementOk.IsEnabled = false;
			this.imgok.IsEnabled = false;
			this.btnMeasurementOk.Visibility = Visibility.Visible;
		}

		private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals("IsPreconfiguredForGridMessung"))
			{
				this.ShowBalloonTipAndDisableOkButton();
			}
		}

		private void WindowsMeasurementSettingsMainMenu_Loaded(object sender, RoutedEventArgs e)
		{
			this.UpdateOkButton();
		}

		private AMessObjectImage SelectedImage
		{
			get
			{
				AMessObjectImage result;
				if ((result = (this.ViewModel?.BrarerixApp?.CurrentProject?.SelectedCharge?.SelectedImageMessObjectBild)) == null)
				{
					return null;
				}
				return result;
			}
		}

		public static readonly DependencyProperty IsControlEnableProperty = DependencyProperty.Register("IsControlEnable", typeof(bool), typeof(WindowsMeasurementSettingsMainMenu));

		private DraveLioProViewModel ViewModel;

		private UserControl viewNextPage;

	}
}

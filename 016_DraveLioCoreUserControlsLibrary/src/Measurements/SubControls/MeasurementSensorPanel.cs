using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Model;
using DraveLio.Model.Sensors;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace DraveLio.Core.UserControls.Library.Measurements.SubControls
{
	public partial class MeasurementSensorPanel : UserControl, IComponentConnector
	{
		public MeasurementSensorPanel()
		{
			this.InitializeComponent();
		}

		private void _SetSelectionIndexAndSelectionItem(bool IsUserControlLoaded)
		{
			DraveLioProViewModel draveLioProViewModel = base.DataContext as DraveLioProViewModel;
			object obj;
			if (draveLioProViewModel == null)
			{
				obj = null;
			}
			else
			{
				ABrarerixApplication brarerixApp = draveLioProViewModel.BrarerixApp;
				obj = ((brarerixApp != null) ? brarerixApp.CurrentProject : null);
			}
			if (obj != null)
			{
				ABrarerixProject currentProject = draveLioProViewModel.BrarerixApp.CurrentProject;
				this.cmbColors.ItemsSource = draveLioProViewModel.BrarerixApp.ListofSensors;
				if (IsUserControlLoaded)
				{
					this.cmbColors.SelectedIndex = 0;
				}
				else
				{
					this.cmbColors.SelectedIndex = 1;
					this.cmbColors.SelectedIndex = 0;
				}
				this.cmbColors.SelectedItem = draveLioProViewModel.BrarerixApp.ListofSensors[0];
				return;
			}
		}

		private void cmbColors_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			try
			{
				bool flag = e.AddedItems.Count == e.RemovedItems.Count;
				DraveLioProViewModel draveLioProViewModel = base.DataContext as DraveLioProViewModel;
				object obj;
				if (draveLioProViewModel == null)
				{
					obj = null;
				}
				else
				{
					ABrarerixApplication brarerixApp = draveLioProViewModel.BrarerixApp;
					obj = ((brarerixApp != null) ? brarerixApp.CurrentProject : null);
				}
				if (obj == null)
				{
				}
				else
				{
					ABrarerixProject currentProject = draveLioProViewModel.BrarerixApp.CurrentProject;
					ASensor asensor = this.cmbColors.SelectedItem as ASensor;
					int selectedIndex = this.cmbColors.SelectedIndex;
					string selectedTabControlMeasurement = draveLioProViewModel.SelectedTabControlMeasurement;
					if (this.cmbColors.SelectedIndex >= 0)
					{
						if (selectedTabControlMeasurement == "tabItemHolzMaterials")
						{
							currentProject.MaterialListe = BrarerixHolzListe.GetSortedBrarerixMaterialsBySensorTyp(BrarerixHolzListe.ListeBrarerixHolzSorte, asensor);
						}
						else if (selectedTabControlMeasurement == "tabItemContructionMaterials")
						{
							currentProject.MaterialListe = BrarerixHolzListe.GetSortedBrarerixMaterialsBySensorTyp(BrarerixHolzListe.ListeBrarerixBauSorte, asensor);
						}
						else if (selectedTabControlMeasurement == "tabItemLuftFeuchte")
						{
							currentProject.MaterialListe = BrarerixHolzListe.GetSortedBrarerixMaterialsBySensorTyp(BrarerixHolzListe.ListeBrarerixTempFeuchte, asensor);
						}
						if (draveLioProViewModel.BrarerixApp.CurrentProject.SelectedCharge != null && asensor != null && flag)
						{
							if (draveLioProViewModel.SensorLeftOrRightSelected == ESensorLeftOrRightSelect.Left)
							{
								draveLioProViewModel.BrarerixApp.CurrentProject.SelectedCharge.SetSensorOnLeftAxis(asensor);
								draveLioProViewModel.ActualSelectedSensor = draveLioProViewModel.BrarerixApp.CurrentProject.SelectedCharge.SensorFirstMessKanal;
								draveLioProViewModel.SelectedBestellNummer = BestellNummerService.Instance.FindBestellNummberBySondeTyp(asensor);
							}
							else
							{
								draveLioProViewModel.SelectedBestellNummer = BestellNummerService.Instance.FindBestellNummberBySondeTyp(asensor);
								draveLioProViewModel.BrarerixApp.CurrentProject.SelectedCharge.SetSensorOnRightAxis(asensor);
								draveLioProViewModel.ActualSelectedSensor = draveLioProViewModel.BrarerixApp.CurrentProject.SelectedCharge.SensorSecondMessKanal;
							}
						}
					}
					this.cmbColors.Tag = this.cmbColors.ActualWidth * 0.9;
					if (this.cmbColors.SelectedIndex == -1)
					{
						this._SetSelectionIndexAndSelectionItem(false);
					}
					e.Handled = true;
				}
			}
			catch (Exception exception)
			{
				BrarerixLogger.LogBook.LogEntry("sensorpanel(2020-01-009(CAC40)", exception, "");
			}
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				this._SetSelectionIndexAndSelectionItem(true);
			}
			catch (Exception exception)
			{
				BrarerixLogger.LogBook.LogEntry("load_data(3005QA)", exception, "");
			}
		}

	}
}

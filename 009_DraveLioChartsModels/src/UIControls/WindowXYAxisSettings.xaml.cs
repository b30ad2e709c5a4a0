/*
 * Dialog code-behind that edits legend placement and the left Y-axis limits of a chart through a
 * ChartAxisModel set as DataContext. The model constructor installs the given Y axis, resets
 * non-finite limits and binds. The Loaded handler copies the model's legend settings into the
 * radio buttons, and the Checked handlers write the user's choice back. OK and Cancel only set
 * DialogResult. Without a model, as after the parameterless constructor, every handler returns at
 * once.
 */
using DraveLio.Interfaces.V1.Model;

using System.Windows;
using System.Windows.Controls;

namespace DraveLio.Charts.Models.UIControls;



public partial class WindowXYAxisSettings : Window
{

  public ChartAxisModel ViewModel;

  public WindowXYAxisSettings()
  {
    InitializeComponent();
  }

  /// <summary>
  /// The passed axis becomes the model's left axis before the check. A NaN or infinite Ymin or Ymax
  /// makes both limits revert to YminReal and YmaxReal.
  /// </summary>
  public WindowXYAxisSettings(ChartAxisModel chartAxisModel, YAxis yAxis) : this()
  {
    chartAxisModel.YLeftAxis = yAxis;
    if (chartAxisModel.IsNaNorInfinity(chartAxisModel.YLeftAxis.Ymin) || chartAxisModel.IsNaNorInfinity(chartAxisModel.YLeftAxis.Ymax))
    {
      chartAxisModel.YLeftAxis.Ymin = chartAxisModel.YLeftAxis.YminReal;//auto_scale defalut
      chartAxisModel.YLeftAxis.Ymax = chartAxisModel.YLeftAxis.YmaxReal;
    }
    this.ViewModel = chartAxisModel;
    this.DataContext = ViewModel;
  }
  private void btnCancel_Click(object sender, RoutedEventArgs e)
  {
    DialogResult = false;
  }

  private void btnOk_Click(object sender, RoutedEventArgs e)
  {
    DialogResult = true;
  }

  private void radiobtnHorizontally_Checked(object sender, RoutedEventArgs e)
  {
    if (ViewModel == null) return;

    if (sender is RadioButton radioButton)
    {
      var isChecked = radioButton.IsChecked;
      // One handler serves both buttons of the group and tells them apart by Name; only a button
      // that is now checked changes the setting.
      if (radioButton.Name.Equals(radiobtnHorizontally.Name) && isChecked.HasValue && isChecked.Value)
      {
        ViewModel.IsLegendPositionHorizontally = true;
      }
      else
      if (radioButton.Name.Equals(radiobtnVertically.Name) && isChecked.HasValue && isChecked.Value)
      {
        ViewModel.IsLegendPositionHorizontally = false;
      }
    }
  }

  private void radiobtnOrientationTopLeft_Checked(object sender, RoutedEventArgs e)
  {
    if (ViewModel == null) return;
    if (sender is RadioButton radioButton)
    {
      var isChecked = radioButton.IsChecked;
      if (radioButton.Name.Equals(radiobtnOrientationTopLeft.Name) && isChecked.HasValue && isChecked.Value)
      {
        ViewModel.AppAxisSettings.LegendOrientation = ELegendOrientation.TopLeft;
      }
      else
      if (radioButton.Name.Equals(radiobtnOrientationTopRight.Name) && isChecked.HasValue && isChecked.Value)
      {
        ViewModel.AppAxisSettings.LegendOrientation = ELegendOrientation.TopRight;
      }
    }
  }

  private void SettingsChartUI_Loaded(object sender, RoutedEventArgs e)
  {
    // Only one button of each pair is set; the model's current values decide which.
    if (ViewModel == null) return;
    if (ViewModel.IsLegendPositionHorizontally)//default
    {
      radiobtnHorizontally.IsChecked = true;
    }
    else
    {
      radiobtnVertically.IsChecked = true;
    }
    if (ViewModel.AppAxisSettings.LegendOrientation == ELegendOrientation.TopLeft)//default
    {
      radiobtnOrientationTopLeft.IsChecked = true;
    }
    else
    {
      radiobtnOrientationTopRight.IsChecked = true;
    }
  }
}

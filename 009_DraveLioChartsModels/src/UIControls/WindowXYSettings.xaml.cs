/*
 * Dialog code-behind that edits legend placement and the left Y-axis limits through a
 * ChartAxisModel set as DataContext. The protected parameterless constructor only loads the XAML,
 * so other classes build the window with a model and a Y axis. That constructor resets non-finite
 * Y limits to the real data limits and hooks the Loaded handler, which copies the legend settings
 * into the radio buttons. The radio handlers write legend placement to the model as soon as a
 * button is checked, outside the binding update done on OK.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Model;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DraveLio.UIs.Interfaces;

namespace DraveLio.Charts.Models.UIControls;



public partial class WindowXYSettings : Window
{
  public ChartAxisModel ViewModel;


  public WindowXYSettings(ChartAxisModel chartAxisModel, YAxis yAxis) : this()
  {
    chartAxisModel.YLeftAxis = yAxis;
    if (chartAxisModel.IsNaNorInfinity(chartAxisModel.YLeftAxis.Ymin) || chartAxisModel.IsNaNorInfinity(chartAxisModel.YLeftAxis.Ymax))
    {
      chartAxisModel.YLeftAxis.Ymin = chartAxisModel.YLeftAxis.YminReal;//auto_scale defalut
      chartAxisModel.YLeftAxis.Ymax = chartAxisModel.YLeftAxis.YmaxReal;
    }
    this.ViewModel = chartAxisModel;
    this.DataContext = ViewModel;
    var xlabel = ViewModel.YLeftAxis.YLabel;
    // Hooked after DataContext is set, so the handler finds the model when the window loads.
    this.Loaded += SettingsChartUI_Loaded;
  }

  protected WindowXYSettings()
  {
    InitializeComponent();
  }

  private void btnCancel_Click(object sender, RoutedEventArgs e)
  {
    DialogResult = false;
  }

  /// <summary>
  /// The fields write to the model only here, so Cancel leaves the model as it was.
  /// </summary>
  private void btnOk_Click(object sender, RoutedEventArgs e)
  {
    // Must come before DialogResult, because setting DialogResult closes a window shown with
    // ShowDialog.
    foreach (var binding in BindingOperations.GetSourceUpdatingBindings(this)) binding.UpdateSource();
    DialogResult = true;
  }

  private void radiobtnHorizontally_Checked(object sender, RoutedEventArgs e)
  {
    if (ViewModel == null) return;

    if (sender is RadioButton radioButton)
    {
      var isChecked = radioButton.IsChecked;
      // As with the orientation pair, the buttons are told apart by Name, and only the one now
      // checked changes the model.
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

  private void SettingsChartUI_Loaded(object? sender, RoutedEventArgs e)
  {
    if (ViewModel == null) return;

    // Setting both buttons leaves exactly one of them checked, whatever state they had before.
    radiobtnHorizontally.IsChecked = ViewModel.IsLegendPositionHorizontally;
    radiobtnVertically.IsChecked = !ViewModel.IsLegendPositionHorizontally;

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

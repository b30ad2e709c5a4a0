/*
 * Backs the export toolbar of a chart. Its commands mostly forward to RadChartViewViewModel on the
 * toolbar view. GetChartMenuItems builds four default menu entries on the selected charge once,
 * then syncs their checked state with BrarerixApp. Copying to the clipboard is delayed 200 ms by a
 * DispatcherTimer.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ChartModels;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;


namespace DraveLio.Modul.MainGUI.charttoolbars
{
  /// <summary>
  /// Toolbar view model for one chart. CurrentProject and SelectedCharge are assigned from Clone()
  /// results. The toggle properties write through to AppDataContext.BrarerixApp.
  /// </summary>
  public class SeriesToolBarExportViewViewModel:BindableBase, ISeriesToolBarExportViewViewModel
  {
    #region Variables

    private EChartGridMenuType        _mChartGridCategory;
    private EChartZoomCategory        _mChartZoomChanged = EChartZoomCategory.Zoom_50;
    /// <summary>
    /// One timer is reused across copy requests. Its tick handler unsubscribes itself and stops the
    /// timer, so a tick performs one copy.
    /// </summary>
    private readonly DispatcherTimer _mDispatcherTimer = new DispatcherTimer();
    private bool                      _mIsStripLines;
    private bool                      _mIsTrackBallEnable;
    private bool                      _mLineChartChanged;
    private bool                      _mLineChartMenuChanged;
    private bool                      _mShowLegend;

    #endregion

    #region  Konstruktor

    public SeriesToolBarExportViewViewModel(SeriesToolBarExportView toolBarExportView, ABrarerixProject project)
    {
      MainViewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
      CurrentProject = project?.Clone() as ABrarerixProject;
      // SelectedCharge is null when the project or its selected charge is null.
      SelectedCharge = CurrentProject?.SelectedCharge?.Clone() as ABrarerixCharge;
      ToolBarExportView = toolBarExportView;

      // Initial toggle states are read from the main view model's application object. The backing
      // fields start false, so only a true value passes the setter's equality check and is written
      // back to AppDataContext.BrarerixApp.
      IsTrackBallEnable = BrarerixApp.IsTrackBallEnable;
      ShowLegend = BrarerixApp.ShowLegend;
      IsStripLinesEnable = BrarerixApp.IsStripLinesEnable;
      OpenExternalChartWindowsCommand = new BrarerixDelegateCommand(DoExecuteOpenExternalChartWindowsCommand, CanOpenExternalChartWindowsCommand);
      // Adding materials is allowed only when the current charge has at least one calculated
      // sensor.
      OnAddAdditionalMaterials = new BrarerixDelegateCommand(DoExecuteOnAddAdditionalMaterialsCommand, CanExecuteOnAddNewSensorValuesCommand);
      OnSaveChartDiagramToImage = new BrarerixDelegateCommand(DoExecuteOnSaveChartDiagramToImage, p => true);
      OnCopyingToClipBoard = new BrarerixDelegateCommand(DoExecuteOnCopyingToClipBoard, p => true);
      PrintChartViewCommand = new BrarerixDelegateCommand(ExecutePrintProjectMeasurementDataCommand, p => true);
    }

    #endregion

    #region ISeriesToolBarExportViewViewModel impl.

    public EChartGridMenuType ChartGridCategory
    {
      get => _mChartGridCategory;
      set => SetProperty(ref _mChartGridCategory, value);
    }

    public EChartZoomCategory ChartZoomCategory
    {
      get => _mChartZoomChanged;
      set => SetProperty(ref _mChartZoomChanged, value);
    }

    public ABrarerixProject CurrentProject { get; }

    /// <summary>
    /// Has no backing field: it reads and writes AppDataContext.BrarerixApp directly and notifies
    /// only when the value really changes.
    /// </summary>
    public bool EnableDisplayStatistics
    {
      get => AppDataContext.BrarerixApp.EnableDisplayStatistics;
      set
      {
        if (AppDataContext.BrarerixApp.EnableDisplayStatistics == value)
          return;
        AppDataContext.BrarerixApp.EnableDisplayStatistics = value;
        OnNotifyPropertyChanged(nameof(EnableDisplayStatistics));
      }
    }

    /// <summary>
    /// Returns an empty, unstored collection when there is no charge. It returns the charge's
    /// existing items unchanged once they exist. Otherwise it creates the striplines, statistics,
    /// trackball and legende items and syncs them. For example, with BrarerixApp.ShowLegend false,
    /// the legende item ends up unselected despite its default of true.
    /// </summary>
    public ObservableCollection<ChartMenuItem> GetChartMenuItems()
    {
      if (SelectedCharge == null)
        return new ObservableCollection<ChartMenuItem>();
      // A null or empty list is replaced by a new empty list, which then falls through to building
      // the defaults.
      if (SelectedCharge.ChartMenuItems == null || SelectedCharge.ChartMenuItems.Count == 0)
        SelectedCharge.ChartMenuItems = new ObservableCollection<ChartMenuItem>();

      // Existing items are returned without calling UpdateCustomLegendItems, so later toggle
      // changes in BrarerixApp are not copied into them here.
      if (SelectedCharge.ChartMenuItems.Count > 0)
        return SelectedCharge.ChartMenuItems;

      // The IsSelected values below are overwritten by UpdateCustomLegendItems whenever
      // BrarerixApp is available.
      var menuItem = new ChartMenuItem
      {
        Key = "striplines",
        IsSelected = true,
        Content = Core.Resources.Resources.TextResourcesStripLines,
        SubContent = Core.Resources.Resources.TextResourcesStripLinesAdd
      };
      SelectedCharge.AddChartMenuItem(menuItem);

      menuItem = new ChartMenuItem
      {
        Key = "statistics",
        IsSelected = false,
        Content = Core.Resources.Resources.TextResourcesMultipleAxis,
        SubContent = Core.Resources.Resources.TextDisplayStatistcsDescription
      };
      SelectedCharge.AddChartMenuItem(menuItem);

      menuItem = new ChartMenuItem
      {
        Key = "trackball",
        IsSelected = false,
        Content = Core.Resources.Resources.TextResourcesTrackball,
        SubContent = Core.Resources.Resources.TextResourcesShowTrackballDescription
      };
      SelectedCharge.AddChartMenuItem(menuItem);

      menuItem = new ChartMenuItem
      {
        Key = "legende",
        IsSelected = true,
        Content = Core.Resources.Resources.TextResourcesLegendsHeader,
        SubContent = Core.Resources.Resources.TextResourcesLegendsDescription
      };
      SelectedCharge.AddChartMenuItem(menuItem);

      UpdateCustomLegendItems(BrarerixApp, SelectedCharge.ChartMenuItems);
      return SelectedCharge.ChartMenuItems;
    }

    /// <summary>
    /// Matches items by exact Key and copies the corresponding flag from brarerixApp. Items with
    /// other keys are left unchanged, and nothing happens when either argument is null.
    /// </summary>
    protected void UpdateCustomLegendItems(IBrarerixApplication brarerixApp, ObservableCollection<ChartMenuItem> chartMenuItems)
    {
      if (brarerixApp == null)
        return;
      if (chartMenuItems == null)
        return;
      foreach (var item in chartMenuItems)
      {
        if (item.Key.Equals("striplines"))
          item.IsSelected = brarerixApp.IsStripLinesEnable;
        else if (item.Key.Equals("statistics"))
          item.IsSelected = brarerixApp.EnableDisplayStatistics;
        else if (item.Key.Equals("trackball"))
          item.IsSelected = brarerixApp.IsTrackBallEnable;
        else if (item.Key.Equals("legende"))
          item.IsSelected = brarerixApp.ShowLegend;
      }
    }




    /// <summary>
    /// Null when the resolved main view model is not an DraveLioProViewModel, because of the "as"
    /// cast in the constructor.
    /// </summary>
    public ABrarerixApplication BrarerixApp => MainViewModel?.BrarerixApp;

    /// <summary>
    /// The equality check compares against the local field, not against AppDataContext.BrarerixApp.
    /// The app flag is written before the field, so the field stays unchanged if that write throws.
    /// </summary>
    public bool IsStripLinesEnable
    {
      get => _mIsStripLines;
      set
      {
        if (_mIsStripLines == value)
          return;
        AppDataContext.BrarerixApp.IsStripLinesEnable = value;
        _mIsStripLines = value;
        OnNotifyPropertyChanged(nameof(IsStripLinesEnable));
      }
    }

    public bool IsTrackBallEnable
    {
      get => _mIsTrackBallEnable;
      set
      {
        if (_mIsTrackBallEnable == value)
          return;
        AppDataContext.BrarerixApp.IsTrackBallEnable = value;
        _mIsTrackBallEnable = value;
        OnNotifyPropertyChanged(nameof(IsTrackBallEnable));
      }
    }

    public bool LineChartChanged
    {
      get => _mLineChartChanged;
      set => SetProperty(ref _mLineChartChanged, value);
    }

    public bool LineChartMenuChanged
    {
      get => _mLineChartMenuChanged;
      set => SetProperty(ref _mLineChartMenuChanged, value);
    }

    public DraveLioProViewModel    MainViewModel            { get; }
    public BrarerixDelegateCommand       OnAddAdditionalMaterials { get; }
    public BrarerixDelegateCommand       OnCopyingToClipBoard     { get; }
    public BrarerixDelegateCommand       OnSaveChartDiagramToImage    { get; }
    public BrarerixDelegateCommand       OpenExternalChartWindowsCommand    { get; }
    public BrarerixDelegateCommand       PrintChartViewCommand    { get; }
    public ABrarerixCharge               SelectedCharge           { get; }

    public bool ShowLegend
    {
      get => _mShowLegend;
      set
      {
        if (_mShowLegend == value)
          return;
        AppDataContext.BrarerixApp.ShowLegend = value;
        _mShowLegend = value;
        OnNotifyPropertyChanged(nameof(ShowLegend));
      }
    }
    public SeriesToolBarExportView ToolBarExportView { get; }
    #endregion

    #region Methoden

    /// <summary>
    /// Checks BrarerixApp's current project rather than this view model's cloned CurrentProject.
    /// After a logged exception it returns true, leaving the command enabled.
    /// </summary>
    private bool CanExecuteOnAddNewSensorValuesCommand(object obj)
    {
      try
      {
        var enable = false;
        if (BrarerixApp?.CurrentProject?.SelectedCharge != null)
          enable = BrarerixApp?.CurrentProject?.SelectedCharge?.ListeOfCalculatedSensors?.Count > 0;
        return enable;
      }
      catch (Exception exception)
      {
        LogBook.LogEntry("values_changes(007CAC40)", exception, "");
      }
      return true;
    }

    /// <summary>
    /// Disabled when the toolbar is not hosted in a window, when that window has no Name, or when
    /// it is the window named "EXTERNAL_WINDOWS".
    /// </summary>
    private     bool                CanOpenExternalChartWindowsCommand(object obj)
    {
      var window = Window.GetWindow(ToolBarExportView);
      if (string.IsNullOrEmpty(window?.Name))
        return false;
      if (window.Name.Equals("EXTERNAL_WINDOWS"))
        return false;
      return true;
    }

    /// <summary>
    /// Unsubscribing and stopping here makes each started timer trigger the clipboard copy once.
    /// </summary>
    private void     dispatcherMainDispachter_Tick(object sender, EventArgs e)
    {
      _mDispatcherTimer.Tick -= dispatcherMainDispachter_Tick;
      _mDispatcherTimer.Stop();
      ToolBarExportView.RadChartViewViewModel.OnCopyImageToClipBoard.Execute(null);
    }
    /// <summary>
    /// After the service finishes adding sensor values, the line chart is replotted with this view
    /// model's SelectedCharge.
    /// </summary>
    private async    void              DoExecuteOnAddAdditionalMaterialsCommand(object parameterObject)
    {
       var service = DialogIoc.Instance.Resolve<IAddAdditionalSensorValuesService>();
       await service.DoExecuteOnAddNewSensorValues();
       ToolBarExportView?.RadChartViewViewModel?.OnPlotingLinesChart?.Execute(SelectedCharge);
    }
    private void                DoExecuteOnCopyingToClipBoard(object obj)
    {
      // The copy runs 200 ms later on the dispatcher instead of immediately inside the command.
      _mDispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 200);
      _mDispatcherTimer.Tick += dispatcherMainDispachter_Tick;
      _mDispatcherTimer.Start();
    }
    private     void                DoExecuteOnSaveChartDiagramToImage(object obj)
    {
      ToolBarExportView.RadChartViewViewModel.OnImageExportLoaded.Execute(null);
    }

    /// <summary>
    /// Passes fresh clones of the main view model's app, project and selected charge, not this view
    /// model's own clones.
    /// </summary>
    private     void                DoExecuteOpenExternalChartWindowsCommand(object obj)
    {
      var showExternalService = DialogIoc.Instance.Resolve<IShowExternalChartDiagramService>();
      showExternalService?.DisplayExternalWindowDiagram(MainViewModel?.BrarerixApp?.Clone(),MainViewModel?.CurrentProject?.Clone() as ABrarerixProject, MainViewModel?.SelectedCharge?.Clone() as ABrarerixCharge);
    }

    private     void                ExecutePrintProjectMeasurementDataCommand(object obj)
    {
      // Does nothing when the toolbar view, its chart view model or the print command is null.
      ToolBarExportView?.RadChartViewViewModel?.PrintChartViewCommand?.Execute(null);
    }
    #endregion
  }
}

/*
 * Opens report windows for a charge and for raster measurements, and raises report start and
 * finish events. DoGenerateChargeReportAsync stores the project and charge, maximizes the main
 * window and shows a busy indicator. It then rebuilds the charge's default report images and, if
 * they are still missing, has IReportService generate them. Finally it replaces any open charge
 * report window with a new one. GenerateRasterMessungReportAsync likewise replaces the raster
 * window. It hides the main app and the charge report window while the raster window is shown, and
 * restores them when it closes. _windowReportCharge is shared between both flows.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using DraveLio.Extension.ViewModel.Utilities;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Extensions;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Validations;
using DraveLio.Model;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Events;
using DraveLio.UIs.Interfaces.Services;
using DraveLio.Modul.MainGUI.RasterMessungReports;
using DraveLio.Modul.MainGUI.Reports;

namespace DraveLio.Modul.MainGUI.ChargeReport
{
  public class ChargeReportService: IChargeReportService
  {
    #region Methoden

    public      IBrarerixCharge                Charge                  { get; private set; }
    public      void                       CloseReportWindow()
    {
      _windowReportCharge?.Close();
    }


    public      IBrarerixProject               Project                 { get; private set; }


    public      WindowMainReportRasterMessung RasterWindows           { get; private set; }

    public async Task DoGenerateChargeReportAsync(IBrarerixProject project, IBrarerixCharge chargeIn)
    {
      Project = project;
      Charge = chargeIn;
      // Project and Charge are assigned before the null check, so a null charge still overwrites
      // Charge before the guard is reached.
      Guards.AgainstNull(chargeIn);
      DialogViewsState.MainWindow.WindowState = WindowState.Maximized;
      AppDataContext.MainViewModel.IsTabItemDefaultModeDisplay = true;
      var currentCharge = chargeIn as ABrarerixCharge;
      DialogViewsState.EnableRadBusyIndicator( true);
      currentCharge?.ReportDefaultImages?.ClearDefaultReportImages();
      currentCharge?.UpdateChargeReportImages();
      // If the images are still missing after the update, it waits 100 ms and checks again before
      // asking the report service to generate them.
      if (currentCharge?.ReportDefaultImages?.ExistReportImages() == false)
        await Task.Delay(100);
      try
      {
        if (currentCharge?.ReportDefaultImages?.ExistReportImages() == false)
          await DialogIoc.Instance.Resolve<IReportService>().GenerateChargeDefaultImagesAsync();
      }
      catch (Exception e)
      {
        // Failures are only logged, so the busy indicator is still turned off and the report
        // window still opens.
        LogBook.LogEntry("OnExecuteCharge(3345QA)", e, "");
      }
      DialogViewsState.DisableRadBusyIndicator();
      CloseReportWindow();
      _windowReportCharge?.Close();
      _windowReportCharge = new WindowMainReportBookCharge();
      _windowReportCharge.Show();
    }

    /// <summary>
    ///   Generates png file from the given element view PNG
    /// </summary>
    /// <param name="element"></param>
    /// <param name="fileNameAbsoslut"></param>
    /// <returns></returns>
    public      bool                       GenerateControlScreenShot(FrameworkElement element, string fileNameAbsoslut)
    {
      return ViewModelUtilities.SaveToPng(element, fileNameAbsoslut);
    }

    public async Task                     GenerateRasterMessungReportAsync()
    {
      if (RasterWindows != null)
        RasterWindows.Close();
      // Any previous raster window is closed first, so RasterWindows refers to at most one open
      // window.
      RasterWindows = new WindowMainReportRasterMessung();

      RasterWindows.Closed += delegate(object sender, EventArgs args)
      {
        DialogViewsState.ShowDraveLio();
        // The charge report window is made visible again only when its IsOpened is false.
        if (_windowReportCharge != null && !_windowReportCharge.IsOpened)
          _windowReportCharge.Visibility = Visibility.Visible;
      };
      RasterWindows.Loaded += delegate(object sender, RoutedEventArgs args)
      {
        DialogViewsState.HideDraveLio();
        if (_windowReportCharge != null)
          _windowReportCharge.Visibility = Visibility.Hidden;
      };
      RasterWindows.Show();
      await Task.CompletedTask;
    }

    /// <summary>
    /// Raises the event with new empty args, and does nothing when there are no subscribers.
    /// </summary>
    public      void                       PublishReportFinished()
    {
      RasterMessungFinished?.Invoke(this, new RasterMessungFinishedEventArgs());
    }

    public      void                       PublishReportStarted()
    {
      RasterMessungStarting?.Invoke(this, new RasterMessungStartedEventArgs());
    }




    #endregion

    #region Members

    private      WindowMainReportBookCharge _windowReportCharge;


    #endregion

    #region Events impl.

    public  event EventHandler<RasterMessungFinishedEventArgs>  RasterMessungFinished;
    public  event EventHandler<RasterMessungStartedEventArgs>   RasterMessungStarting;


    #endregion
  }
}

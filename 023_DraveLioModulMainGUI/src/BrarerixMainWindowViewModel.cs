using DraveLio.Modul.MainGUI.Dialogs;
using DraveLio.Core.Helper.DataTransferObject;
using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Model;
using DraveLio.Modul.MainGUI.AppsSettings;
using DraveLio.Modul.MainGUI.Commands;
using DraveLio.Modul.MainGUI.ViewModels;
using DraveLio.UIs.Interfaces;
using DraveLio.Interfaces.V1.Events;
using DraveLio.Interfaces.V1.Events.Devices;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model.Devices;
using DraveLio.UIs.Interfaces.Services;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Extension.ViewModel.Utilities;
using DraveLio.Extension.ViewModel.ViewModels;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.H42UartSerialCom.Services;
using DraveLio.Core.UserControls.Library;
using DraveLio.LibUsbCom;
using DraveLio.Model.ArchivedApp;
using DraveLio.Model.App;
using DraveLio.UIs.Interfaces.MsgBoxUI;
using DraveLio.UIs.Interfaces.Views;
using System.Collections.ObjectModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Threading.Tasks;
using DraveLio.Interfaces.V1.BrarerixAppArchives;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Model.Repository;
using DraveLio.Model.Utilities;
using DraveLio.Modul.MainGUI.UserControlLib;
using LibUsbDotNet;
using DraveLio.Extension.Utilities;
using DraveLio.Interfaces.V1.LogActions;
using BrarerixLogBook = DraveLio.Interfaces.V1.BrarerixLogger;

namespace DraveLio.Modul.MainGUI
{
  public class BrarerixMainWindowViewModel : BindableBase, IBrarerixMainWindowViewModel
  {
    /// <summary>
    /// Windows sends this message ID (0x0219, WM_DEVICECHANGE) when devices are added or removed.
    /// WndProc uses it to trigger a fresh USB scan.
    /// </summary>
    private const int WM_DEVICECHANGE = 537;
    private int _counterCheckUpdate;

    /// <summary>
    ///   The file system watcher.
    /// </summary>
    private FileSystemWatcher _fileSystemWatcher;

    private bool _isListedAddedDeviceAlreadyHandled;
    private DateTime? _lastDeviceHandledDateTime;
    private int _mCountClosingAttempts;
    private int _mCounterUsbDetected;
    internal DispatcherTimer MTimerUpdateSelection = new DispatcherTimer();
    private DateTime _lastTimeUsbDetected = DateTime.Now;
    private DispatcherTimer _mDraveLioNewSoftwareAvailability;

    /// <summary>
    ///   The hydrometteCh17 update information timer
    /// </summary>
    private DispatcherTimer _mHydrometteCh17UpdateInfoTimer;

    /// <summary>
    ///   The timer register USB functions
    /// </summary>
    private DispatcherTimer _mTimerRegisterUsbFunctions;

    /// <summary>
    ///   The VM project main UI
    /// </summary>
    private ProjectMainContentViewModel _mVmProjectMainUi;

    /// <summary>
    ///   The window brarerix
    /// </summary>
    private BrarerixMainWindow _window;

    public RibbonBarCommandsHelper RibbonBarCommands { get; private set; } = new RibbonBarCommandsHelper();

    #region Constructor

    /// <summary>
    ///   Initializes a new instance of the <see cref="BrarerixMainWindowViewModel" /> class.
    /// </summary>
    /// <param name="archiveService">The archive service.</param>
    public BrarerixMainWindowViewModel(IBrarerixAppArchiveService archiveService)
    {
      ArchiveService = archiveService;
      CloseDraveLioCommand = new BrarerixDelegateCommand(OnCloseDraveLioCommand, CanCloseDraveLioCommand);
      RestartDraveLioAppCommand = new BrarerixDelegateCommand(OnRestartDraveLioAppCommand, p => true);
      OpenBrowserCommand = new BrarerixDelegateCommand(OnOpenBrowserCommand, obj => true);
      SelectLeftSensorCommand = new BrarerixDelegateCommand(OnSelectLeftSensorCommand, p => true);
      SelectRightSensorCommand = new BrarerixDelegateCommand(OnSelectRightSensorCommand, p => true);
    }

    #endregion Constructor

    #region Properties

    /// <summary>
    ///   Gets the add columns rows labels.
    /// </summary>
    /// <value>
    ///   The add columns rows labels.
    /// </value>
    public BrarerixDelegateCommand AddColumnsRowsLabels { get; }

    /// <summary>
    ///   For ADD GRID ON THE CURRENT IMAGE
    /// </summary>
    public BrarerixDelegateCommand AddGridChargeImageCommand { get; }

    /// <summary>
    ///   Gets the add snap shot to report command.
    /// </summary>
    /// <value>
    ///   The add snap shot to report command.
    /// </value>
    public BrarerixDelegateCommand AddSnapShotToReportCommand { get; }

    /// <summary>
    ///   Gets the archive service.
    /// </summary>
    /// <value>
    ///   The zip file repository.
    /// </value>
    public IBrarerixAppArchiveService ArchiveService { get; }

    /// <summary>
    ///   Gets the closeable tab item service.
    /// </summary>
    /// <value>
    ///   The closeable tab item service.
    /// </value>
    public ICloseableTabItemService CloseableTabItemService => DialogIoc.Instance.Resolve<ICloseableTabItemService>();

    /// <summary>
    ///   Gets the close dravelio command.
    /// </summary>
    /// <value>
    ///   The close dravelio command.
    /// </value>
    public BrarerixDelegateCommand CloseDraveLioCommand { get; }

    /// <summary>
    ///   Gets the copy to clipboard command.
    /// </summary>
    /// <value>
    ///   The copy to clipboard command.
    /// </value>
    public BrarerixDelegateCommand CopyToClipBoardCommand { get; }

    public BrarerixDelegateCommand DeleteImportedImage { get; }

    public BrarerixDelegateCommand ExportImageCommand { get; }

    /// <summary>
    ///   For ADD IMAGE META DATA TO EACH IMAGE
    /// </summary>
    public BrarerixDelegateCommand ImageMetaDataAddCommand { get; }

    /// <summary>
    ///   For Stretching CurrentImage
    /// </summary>
    public BrarerixDelegateCommand ImageStretchingCommand { get; }

    /// <summary>
    ///   For attaching an image to a selected charge
    /// </summary>
    public BrarerixDelegateCommand ImageZuordnenZuEinerChargeCommand { get; }

    /// <summary>
    ///   Gets the import solution from sd card command.
    /// </summary>
    /// <value>
    ///   The import solution from sd card command.
    /// </value>
    public BrarerixDelegateCommand ImportSolutionFromSDCardCommand { get; }

    /// <summary>
    ///   Gets the load charge image command.
    /// </summary>
    /// <value>
    ///   The load charge image command.
    /// </value>
    public BrarerixDelegateCommand LoadChargeImageCommand { get; }

    public BrarerixDelegateCommand OpenBrowserCommand { get; }

    /// <summary>
    ///   Gets the remove charge image command.
    /// </summary>
    /// <value>
    ///   The remove charge image command.
    /// </value>
    public BrarerixDelegateCommand RemoveChargeImageCommand { get; }

    public BrarerixDelegateCommand RemoveDefaultSnapShotsReportCommand { get; }

    public BrarerixDelegateCommand RestartDraveLioAppCommand { get; }

    public BrarerixDelegateCommand SelectLeftSensorCommand { get; }

    public BrarerixDelegateCommand SelectRightSensorCommand { get; }

    /// <summary>
    ///   Gets the view model.
    /// </summary>
    /// <value>
    ///   The view model.
    /// </value>
    public DraveLioProViewModel ViewModel => DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;

    /// <summary>
    ///   Gets the vm footer tool bar.
    /// </summary>
    /// <value>
    ///   The vm footer tool bar.
    /// </value>
    public ICommonHydrometteDataUsbTransferService VmFooterToolBar => DialogIoc.Instance.Resolve<ICommonHydrometteDataUsbTransferService>();

    /// <summary>
    ///   Gets the VM project main UI.
    /// </summary>
    /// <value>
    ///   The VM project main UI.
    /// </value>
    internal ProjectMainContentViewModel VmProjectMainUi
    {
      // The project view model is fetched again on every access. If the fetch throws, the last
      // successfully read value is returned.
      get
      {
        try
        {
          _mVmProjectMainUi = ViewModel.VMProjectMainUI as ProjectMainContentViewModel;
        }
        catch (Exception ex)
        {
          BrarerixLogBook.LogBook.LogEntry("VMProjectMainUI-init(119X)", ex);
        }
        return _mVmProjectMainUi;
      }
    }

    /// <summary>
    ///   Gets the service repository.
    /// </summary>
    /// <value>
    ///   The service repository.
    /// </value>
    private IBrarerixAppSerializerService ServiceRepository => DialogIoc.Instance.Resolve<IBrarerixAppSerializerService>();

    /// <summary>
    ///   Gets the USB ch17 device service.
    /// </summary>
    /// <value>
    ///   The USB ch17 device service.
    /// </value>
    private IHydrometteCH17Service UsbCh17DeviceService => DialogIoc.Instance.Resolve<IHydrometteCH17Service>();

    #endregion Properties

    #region Methods

    /// <summary>
    ///   Closes the dravelio.
    /// </summary>
    public void CloseDraveLio()
    {
      // Without a running WPF Application, this method does nothing and the process keeps running.
      if (Application.Current != null)
      {
        AppDataContext.ActionsService.LogAction(EActionType.DraveLioClosed, "", "DraveLio Pro wird geschlossen");
        // Shutdown is followed at once by killing the process. No code placed after the
        // CloseDraveLio call should be expected to run.
        Application.Current.Shutdown();
        Process.GetCurrentProcess().Kill();
        Environment.Exit(0);
      }
    }

    /// <summary>
    ///   Closes the dravelio window.
    /// </summary>
    public void CloseDraveLioWindow()
    {
      DialogViewsState.DisableRadBusyIndicator();
      // Running export and import workers are asked to cancel before the process is ended.
      CancelBackGroundThreadWorkers();
      CloseDraveLio();
    }

    /// <summary>
    ///   Closings the main application.
    /// </summary>
    /// <param name="e">The <see cref="CancelEventArgs" /> instance containing the event data.</param>
    public async Task ClosingMainApplicationAsync(CancelEventArgs e)
    {
      // When IsNotRestartCommand is true, closing proceeds without the confirmation dialog and
      // without saving. The CancelEventArgs is left unchanged.
      bool? isRestartCheck = DialogIoc.Instance.Resolve<IDraveLioState>().IsNotRestartCommand;
      if (isRestartCheck != null && isRestartCheck.Value)
      {
        return;
      }
      var result = MessageBoxResult.None;
      // While a worker or firmware update runs, the first three close attempts are cancelled and
      // the user is told a background task is active. From the fourth attempt on, the normal exit
      // dialog is shown even though work is still running.
      if (ViewModel.IsWorkerOrFirmwareUpdateRunning() && _mCountClosingAttempts < 3)
      {
        AppDataContext.Events.PublishBackgroundTaskAlreadyLaunched();
        // e is null when closing comes from CloseDraveLioCommand rather than from the window's
        // Closing event, so there is nothing to cancel.
        if (e != null)
        {
          e.Cancel = true;
        }
        _mCountClosingAttempts++;
        return;
      }
      try
      {
        DialogViewsState.EnableRadBusyIndicator();
        var title = AppDataContext.DRAVELIO_APP_NAME;
        var message = Resources.strExitAppTest;
        result = MessageBoxExit.ShowWarning(title, DialogViewsState.MainWindow, message, "", MessageBoxImage.Exclamation, true, MessageBoxOptions.None);
        if (result == MessageBoxResult.Cancel)
        {
          if (e != null)
          {
            e.Cancel = true;
          }

          return;
        }
        // Only OK saves and exits. Any result other than OK or Cancel leaves the window open
        // without saving.
        if (result == MessageBoxResult.OK)
        {
          // The application state is serialized first and the recently connected device second.
          // Both must finish before the workers are cancelled and the process ends, otherwise
          // unsaved data is lost.
          await DialogIoc.Instance.Resolve<IBrarerixApplicationServices>().SerializeCurrentBrarerixAppsAsync();
          if (AppDataContext.BrarerixApp is ICH17Application ghAp)
          {
            ServiceRepository.SerializeRecentlyConnectedDevice(ghAp);  
          }
          // ##
          DialogViewsState.DisableRadBusyIndicator();
          CancelBackGroundThreadWorkers();
          CloseDraveLio();
        }
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("ClosingMainApplication(1)", ex);
      }
      finally
      {
        // The busy indicator is always turned off, including after an exception. If an exception
        // is thrown, the application stays open.
        DialogViewsState.DisableRadBusyIndicator();
      }
    }

    /// <summary>
    ///   Commands the initialize.
    /// </summary>
    /// <param name="mainWindow">The main window.</param>
    public void CommandInit(BrarerixMainWindow mainWindow)
    {
      // Each routed command gets a binding on the main window that connects its Executed and
      // CanExecute handlers. A command without an added binding is never enabled by this window.
      CommandBinding newCommand = new CommandBinding();
      newCommand.Command = CmdProjectAdd.AddProjectCommand; // Create a Command
      newCommand.Executed += AddNewBrarerixProject_Handler;
      newCommand.CanExecute += CanAddANewBrarerixProject_Handler;
      mainWindow.CommandBindings.Add(newCommand);
      CommandBinding loadChargeImageCmdBinding = new CommandBinding();
      loadChargeImageCmdBinding.Command = CmdLoadChargeImage.LoadChargeImageCommand;
      loadChargeImageCmdBinding.Executed += _chargeImage_Executed;
      loadChargeImageCmdBinding.CanExecute += _chargeImage_CanExecute;
      CommandBinding commandBindingAddGrid = new CommandBinding();
      commandBindingAddGrid.Command = CommandAddSnapShotToReport.AddSnapShotToReportCommand;
      commandBindingAddGrid.Executed += _AddSnapShotToReport_Executed;
      commandBindingAddGrid.CanExecute += _AddSnapShotToReport_CanExecute;
      mainWindow.CommandBindings.Add(commandBindingAddGrid);
      CommandBinding removeChargeImageCmdBinding = new CommandBinding();
      removeChargeImageCmdBinding.Command = CmdRemoveChargeImage.RemoveChargeImageCommand;
      removeChargeImageCmdBinding.Executed += _chargeImageRemove_Executed;
      removeChargeImageCmdBinding.CanExecute += _chargeImageRemove_CanExecute;
      CommandBinding cmdBindingChargeImageAddGrid = new CommandBinding();
      cmdBindingChargeImageAddGrid.Command = CommandAddGridCharge.AddGridChargeImageCommand;
      cmdBindingChargeImageAddGrid.Executed += _chargeImageAddGrid_Executed;
      cmdBindingChargeImageAddGrid.CanExecute += _chargeImageAddGrid_CanExecute;
      //##
      CommandBinding cmdImageStretchingCommand = new CommandBinding();
      cmdImageStretchingCommand.Command = CommandImageStretching.ImageStretchingCommand;
      cmdImageStretchingCommand.Executed += ImageStretchingCommand_Executed;
      cmdImageStretchingCommand.CanExecute += ImageStretchingCommand_CanExecute;
      CommandBinding cmdImageMetaDataAddCommand = new CommandBinding();
      cmdImageMetaDataAddCommand.Command = CommandImageMetaDatenAdd.ImageMetaDataAddCommand;
      cmdImageMetaDataAddCommand.Executed += AddImageMetaDataCommand_Executed;
      cmdImageMetaDataAddCommand.CanExecute += AddImageMetaDataCommand_CanExecute;
      mainWindow.CommandBindings.Add(cmdImageMetaDataAddCommand);
      CommandBinding cmdDeleteImportedImage = new CommandBinding();
      cmdDeleteImportedImage.Command = CommandDeleteImportedImage.DeleteImportedImage;
      cmdDeleteImportedImage.Executed += CommandDeleteImportedImage_Executed;
      cmdDeleteImportedImage.CanExecute += CommandDeleteImportedImage_CanExecute;
      mainWindow.CommandBindings.Add(cmdDeleteImportedImage);
      CommandBinding ImageZuordnenToAChargeCommand = new CommandBinding();
      ImageZuordnenToAChargeCommand.Command = CommandImageZuordnenZuEinerCharge.ImageZuordnenZuEinerChargeCommand;
      ImageZuordnenToAChargeCommand.Executed += ImageZuordnenZuEinerChargeCommand_Executed;
      ImageZuordnenToAChargeCommand.CanExecute += ImageZuordnenZuEinerChargeCommand_CanExecute;
      mainWindow.CommandBindings.Add(ImageZuordnenToAChargeCommand);
      // import Brarerix Solution from memory Directory (SDCard)
      CommandBinding importSolutionCmdBinding = new CommandBinding();
      importSolutionCmdBinding.Command = CmdImportSolutionFromSDCard.ImportSolutionFromSDCardCommand;
      importSolutionCmdBinding.Executed += _importSolution_Executed;
      importSolutionCmdBinding.CanExecute += _importSolution_CanExecute;
      // Create a Command Binding
      CommandBinding copyToClipBoardCmdBind = new CommandBinding();
      copyToClipBoardCmdBind.Command = CommandCopyToClipBoard.CopyToClipBoardCommand; // Create a Command
      copyToClipBoardCmdBind.Executed += copyToClipBoardCommand_Executed;
      // Copy to clipboard reuses the load-image CanExecute handler, which always allows execution.
      copyToClipBoardCmdBind.CanExecute += _chargeImage_CanExecute;
      // Create a Command Binding
      CommandBinding columnsRowsLabelsCmdBind = new CommandBinding();
      columnsRowsLabelsCmdBind.Command = CommandColumnsRowsLabels.AddColumnsRowsLabels; // Create a Command
      columnsRowsLabelsCmdBind.Executed += AddColumnsRowsLabels_Executed;
      columnsRowsLabelsCmdBind.CanExecute += AddColumnsRowsLabels_CanExecute;
      // ##
      CommandBinding exportChargeCmdBind = new CommandBinding();
      exportChargeCmdBind.Command = CommandExportImageToDirectory.ExportImageCommand; // Create a Command
      exportChargeCmdBind.Executed += exportToLocalDirectoryCmd_Executed;
      exportChargeCmdBind.CanExecute += exportToLocalDirectoryCmd_CanExecute;
      // command for loading charge image
      mainWindow.CommandBindings.Add(loadChargeImageCmdBinding);
      mainWindow.CommandBindings.Add(removeChargeImageCmdBinding);
      mainWindow.CommandBindings.Add(cmdBindingChargeImageAddGrid);
      mainWindow.CommandBindings.Add(importSolutionCmdBinding);
      mainWindow.CommandBindings.Add(cmdImageStretchingCommand);
      mainWindow.CommandBindings.Add(copyToClipBoardCmdBind);
      mainWindow.CommandBindings.Add(exportChargeCmdBind);
      mainWindow.CommandBindings.Add(columnsRowsLabelsCmdBind);
      mainWindow.CommandBindings.Add(newCommand);
    }

    /// <summary>
    ///   Extracts the connected usb devices properties.
    /// </summary>
    public void ExtractConnectedUsbDevicesProperties()
    {
      if (ViewModel.IsUsbBackgroundTaskRunning)
      {
        return;
      }
      try
      {
        ReadConnectedDevices();
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("ExtractConnectedUSB(1)", ex);
      }
    }

    /// <summary>
    ///   Initializes the application view model asynchronous.
    /// </summary>
    public async Task InitializeAppViewModelAsync()
    {
      // The application state is deserialized on a thread-pool thread so the UI stays responsive.
      // AppDataContext is created only when an application object results.
      await Task.Run(() =>
      {
        try
        {
          ViewModel.DeserializeBrarerixAppStates();
          ViewModel.UpdateRecentlyConnectedDevicesWithNewSerialNumberFormat();
          if (ViewModel.BrarerixApp != null)
          {
            // The import and export folders for the command factory come from the deserialized
            // config.
            CommandFactoryGroup2.ExportDirectoryPath = ViewModel.BrarerixApp.BrarerixAppConfigData.ProjectExportDir;
            CommandFactoryGroup2.ImportDirectoryPath = ViewModel.BrarerixApp.BrarerixAppConfigData.ProjectImportDir;
          }
        }
        catch (Exception ex)
        {
          BrarerixLogBook.LogBook.LogEntry("App.InitializeAppViewModelAsync(1)", ex);
        }
        if (ViewModel.BrarerixApp != null)
        {
          DialogUiState.ReferencesModel = new AppDataContext(ViewModel, "4.2.9", ViewModel.BrarerixSolutionGUID);
        }
      });
    }

    /// <summary>
    ///   Executes the initialize asynchronous.
    /// </summary>
    public async Task OnExecuteInitializeAsync()
    {
      // this code should run only at startup, so that's why we just call the void method without any use of Task class:
      // This order of problem order, solution and app is really important
      // take care when you want to switch it
      try
      {
        OnBrarerixMainWindowLoadeHook();
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("BrarerixLoadedApp(0x)", ex);
      }
      // will just ask user, if permission not already granted
      try
      {
        ViewModel?.RequestPermission();
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("RequestPermission(10x)", ex);
      }
      // ##
      AppDraveLioComLogger.ClearFile();
      //##
      try
      {
        await RegisterUsbRelatedFunctions();
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("LoadedApp.RegisterUsbRelatedFunctions(1x)", ex);
      }
    }

    /// <summary>
    /// Called when task for loading measurement data thread is completed.
    /// </summary>
    public async Task OnExecuteLoadMeasurementAfterStartUpAsync()
    {
      //##
      ViewModel.BrarerixApp.RadBusyContent = Resources.TextRadBusyContentDataWerdenGeladen;
      // A busy indicator covers the whole reload. It is turned off only after the selected charge
      // has been published.
      DialogViewsState.EnableRadBusyIndicator(false);
      var projectExtractor = DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>();
      await projectExtractor.CheckIfLogFileDataReallyExistsAndMarkitAsExistsAsync(ViewModel.BrarerixApp);
      await DialogIoc.Instance.Resolve<IToolBarMeasurementDataLoader>().LoadResourceImagesAndAssociateWithRelatedChargesAsync(ViewModel);
      await projectExtractor.LoadMeasurementDataAndUpdateChargeAsync(ViewModel.BrarerixApp, ViewModel.BrarerixApp?.CurrentProject);
      // @qm
      if (ViewModel.CurrentProject != null)
      {
        // The current project is selected again after its data has been reloaded, so the views
        // pick up the new charges.
        ViewModel?.BrarerixApp?.SetProjectAsSelected(ViewModel.CurrentProject);
      }
      var finecharge = ViewModel.BrarerixApp?.CurrentProject?.SelectedCharge;
      AppDataContext.Events.PublishChargeDetailsUpdating(finecharge);
      DialogViewsState.DisableRadBusyIndicator();
    }

    /// <summary>
    ///   Called when [execute main window loaded asynchronous].
    /// </summary>
    /// <param name="window">The window.</param>
    /// <returns></returns>
    public async Task OnExecuteMainWindowLoadedAsync(BrarerixMainWindow window)
    {
      // Startup order is: deserialize the state and watch the archive folder, bind the window,
      // register services, initialise, start the delayed-load timer, then clean up the backup
      // folder. Later steps depend on ViewModel.BrarerixApp from the first step.
      try
      {
        await InitializeAppViewModelAsync();
        FSW_Initialisieren();
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("TaskInitializeVM(119X)", ex);
      }
      try
      {
        InitializeMainWindow(window);
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("InitializeMainWindowAndSetItsDataContext(2)", ex);
      }
      try
      {
        RegisterServices(window);
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("Init-RegisterServices(2)", ex);
      }
      try
      {
        await OnExecuteInitializeAsync();
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("OnExecuteInitializeFcn(2)", ex);
      }
      OnInitializeTimer();
      try
      {
        await DialogIoc.Instance.Resolve<ICommonHydrometteDataUsbTransferService>().CleanUpBackupDirectoryAsync(ViewModel.BrarerixApp);
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("OnExecuteInitializeFcn(2)", ex);
      }
    }

    /// <summary>
    ///   Starts the timer which loads the measurement data after a short delay.
    /// </summary>
    public void OnInitializeTimer()
    {
      try
      {
        DialogViewsState.EnableRadBusyIndicator();
        _mTimerRegisterUsbFunctions = new DispatcherTimer();
        // This acts as a one-shot timer. Two seconds after it starts, the first tick runs the
        // delayed startup load, and that routine stops the timer and unsubscribes the handler.
        _mTimerRegisterUsbFunctions.Interval = new TimeSpan(0, 0, 2);
        _mTimerRegisterUsbFunctions.Tick += OnTimerLoadChMeasurementDataByDelayTime_Tick;
        _mTimerRegisterUsbFunctions.Start();
        DialogUiState.InitializesDeviceBoundToSolution();
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("LoadedApp.Loaded(1x)", ex);
      }
    }

    /// <summary>
    ///   Registers the services.
    /// </summary>
    /// <param name="mainWindow">The main window.</param>
    public void RegisterServices(BrarerixMainWindow mainWindow)
    {
      DialogViewsState.EnableRadBusyIndicator();
      try
      {
        ViewModel.VmAppSettings = new ViewModelAppSettings(ViewModel);
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("App.InitializeAppViewModelAsync(2)", ex);
      }
      try
      {
        InitGlobalUserControlsReferences(mainWindow);
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("BrarerixMainWindow(1)-init", ex);
      }
    }

    /// <summary>
    ///   Registers the USB related functions.
    /// </summary>
    public async Task RegisterUsbRelatedFunctions()
    {
      AppDataContext.ProtectedAppSettingsSection();
      // @MC
      if (ViewModel != null)
      {
        var app = ViewModel?.BrarerixApp;
        CheckDefaultCultureIfNull();
        //##
        if (app?.CurrentProject?.SelectedCharge != null)
        {
          DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>().CheckIfLogFileDataReallyExistsAndMarkitAsExists(app);
        }
        //##
        ViewModel.ViewModelMainWindow?.StartTimerForDeviceFirmwareSystemNotification(8);
        DialogUiState.SetMainWindowApplicationTitle(ViewModel);
        // tell user about BRARERIX USB HUB Connection
        ViewModel?.ViewModelMainWindow?.DisplayToastNotificationPelnonoDeviceConnected();
        ViewModel?.ViewModelMainWindow?.StartTimerRememberDeviceFirmwareUpdater();
      }
      ViewModel?.ViewModelMainWindow?.UploadLocalLogFilesToAzureCloudHelperFunctionalities(ViewModel);
      // ##
      // for now nothing to do immediately
      await Task.Delay(2);
    }

    /// <summary>
    ///   Subscribes the relevants events.
    /// </summary>
    public void SubscribeRelevantsEvents()
    {
      // PublishDeserializationIsCompleted
      try
      {
        // Global settings are deserialized before the events are attached. A failure is logged and
        // the events are still attached.
        ServiceRepository.DeSerializeGlobalAppSettings(ViewModel?.BrarerixApp);
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("DeSerializeConnectedDevicesAsync(105x)", ex);
      }
      // The handlers are attached only when an application object exists. Calling this method
      // again attaches them a second time.
      if (ViewModel?.BrarerixApp != null)
      {
        ViewModel.BrarerixApp.PropertyChanged += ViewModelBrarerixApp_PropertyChanged;
        UsbCh17DeviceService.PelnonoUSBDeviceDetected += BrarerixApp_PelnonoUSBDeviceDetected;
        ViewModel.BrarerixApp.ErrorEntryLogged += BrarerixApp_ErrorEntryLogged;
        UsbCh17DeviceService.UsbCommnunicationBrokenError += BrarerixApp_UsbCommnunicationBrokenError;
        if (ViewModel.BrarerixApp is BrarerixCH17Application brarerixCh17App2)
        {
          brarerixCh17App2.MultipleUsbDevicesConnected += UsbBrarerixComPonent_MultipleUsbDevicesConnected;
        }
        UsbCh17DeviceService.HydrometteDeviceListAdded += BrarerixApp_NewBrarerixUsbDeviceListAdded;
      }
    }

    /// <summary>
    ///   This method is the message hook that will handle <span class="keyword"><span
    ///    class="keyword">ALL</span></span> incoming window messages for the window that
    ///   has attached the hook.
    /// </summary>
    /// <param name="hwnd">
    ///   The communication <span class="keyword"><span class="keyword">HANDLE</span></span>
    ///    for this window.
    /// </param>
    /// <param name="msg">
    ///   The message ID of the incoming message (for example, <span class="computeroutput">
    ///   <span class="keyword">WM_SIZE</span></span>).
    /// </param>
    /// <param name="wParam">
    ///   Extra information about the message (dependent upon the message ID).
    /// </param>
    /// <param name="lParam">
    ///   More extra information about the message (dependent upon the message ID).
    /// </param>
    /// <param name="handled">
    ///   Whether the message has been handled.  This allows you to block the message
    ///   from ever going to the window, in effect killing it.
    /// </param>
    /// <returns></returns>
    public IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
    {
      // This method is called once for every single message sent to the window.
      if (ViewModel == null)
      {
        return IntPtr.Zero;
      }
      // to get all informations about transmission a device
      if (msg == WM_DEVICECHANGE || ViewModel.IsReadDongleManuallyCalled)
      {
        try
        {
          ExtractConnectedUsbDevicesProperties();
        }
        catch (Exception ex)
        {
          BrarerixLogBook.LogBook.LogEntry("WndProc(1)", ex);
        }
        // Setting handled to true stops WPF from passing this message on to the window's own
        // processing.
        handled = true;
        ViewModel.IsReadDongleManuallyCalled = false; // always reset to default value
        var service = DialogIoc.Instance.Resolve<IUsbState>();
        // The resolved services are only used to publish the plugged-in notification. A null
        // IUsbState result skips it.
        var service2 = DialogIoc.Instance.ResolveByWorkSpaceId<IUsbBlueSeriesSerialDeviceService>();
        service?.PublishUsbDevicesPluggedIn();
      }
      // ##
      return IntPtr.Zero;
    }

    /// <summary>
    ///   Charges the image can execute.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    internal void _chargeImage_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = true;
    }

    /// <summary>
    ///   Charges the image executed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.ExecutedRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    internal void _chargeImage_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      CommandChargeImageUtilities.LoadAChargeImage(ViewModel);
    }

    /// <summary>
    ///   Charges the image add grid can execute.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    internal void _chargeImageAddGrid_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
    {
      try
      {
        // Adding a grid is allowed only when the selected charge's measuring mode is Unbestimmt. A
        // missing project or charge disables the command.
        if (ViewModel?.BrarerixApp?.CurrentProject?.SelectedCharge?.MessModus == EMeasMode.Unbestimmt)
        {
          e.CanExecute = true;
        }
        else
        {
          e.CanExecute = false;
        }
      }
      catch
      {
        // ignored
      }
    }

    /// <summary>
    ///   Charges the image add grid executed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.ExecutedRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    internal void _chargeImageAddGrid_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      CommandChargeImageUtilities.AddRowColumnToImage(ViewModel, DialogViewsState.MainWindow);
    }

    /// <summary>
    ///   Charges the image remove can execute.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    internal void _chargeImageRemove_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
    {
      var canExecute = true;
      try
      {
        // Removing is allowed only when the selected image has a non-blank path. If any link in
        // the chain is null, the exception is swallowed and canExecute stays true.
        canExecute = !string.IsNullOrEmpty(ViewModel.BrarerixApp.CurrentProject.SelectedCharge.SelectedImageMessObjectBild.ImagePath)
          && !string.IsNullOrWhiteSpace(ViewModel.BrarerixApp.CurrentProject.SelectedCharge.SelectedImageMessObjectBild.ImagePath);
      }
      catch
      {
        // ignored
      }
      e.CanExecute = canExecute;
    }

    /// <summary>
    ///   Charges the image remove executed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.ExecutedRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    internal void _chargeImageRemove_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      CommandChargeImageUtilities.RemoveChargeImage(ViewModel, DialogViewsState.MainWindow);
    }

    /// <summary>
    ///   _s the cmd open browser emb can execute.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    internal void _cmdOpenBrowserEmb_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = true;
    }

    /// <summary>
    ///   _s the cmd open browser emb executed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.ExecutedRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    internal void _cmdOpenBrowserEmb_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      VmProjectMainUi.OpenBrowserForBrarerixProductsEmbedded();
    }

    /// <summary>
    ///   _s the cmd right sensor can execute.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    internal void _cmdRightSensor_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = true;
    }

    /// <summary>
    ///   _s the cmd right sensor executed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.ExecutedRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    internal void _cmdRightSensor_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      MeasurementsCommands.AddMeasurementRightSensor(ViewModel);
      e.Handled = true;
    }

    /// <summary>
    ///   Import_s the solution can execute.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    internal void _importSolution_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = true;
    }

    /// <summary>
    ///   Brarerix the application pelnono usb device detected.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="BrarerixUsbEvenArgs" /> instance containing the event data.
    /// </param>
    internal void BrarerixApp_PelnonoUSBDeviceDetected(object sender, BrarerixUsbEvenArgs e)
    {
      // This debounces the detection event. Only the first event in a one-second window reaches
      // DeviceConnectedBackGround. The window is measured from the last event that was handled,
      // not from the last event received. For events at 0 s, 0.5 s and 1.1 s, the first and third
      // are handled and the second only increments the counter.
      if ((DateTime.Now - _lastTimeUsbDetected).TotalSeconds >= 1)
      {
        _mCounterUsbDetected = 0;
      }
      // The counter is reset only by the time check above. Every event inside the window raises it
      // past zero and is therefore ignored.
      if (_mCounterUsbDetected < 1)
      {
        _lastTimeUsbDetected = DateTime.Now;
        RibbonBarCommands.DeviceConnectedBackGround();
      }
      _mCounterUsbDetected++;
    }

    /// <summary>
    ///   Handles a broken USB communication.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="UsbCommBrokenErrorEventArgs" /> instance containing the event data.</param>
    internal void BrarerixApp_UsbCommnunicationBrokenError(object sender, UsbCommBrokenErrorEventArgs e)
    {
      // @mc
      // for batch import and export, do not display any
      // instead do it as description into this status bar
      if (AppDataContext.MainViewModel.IsFirmwareUpdatesRunning)
      {
        return;
      }
      var title = Resources.TextUsbCommunicationBrokenTitle;
      var message = Resources.TextUsbCommunicationBrokenDescription;
      var ch17Device = UsbCh17DeviceService.CurrentSelectedDeviceItem;
      DialogViewsState.OpenAndShowSystemSimpleNotifyIcon("usb_broken", message, title, AppDataContext.TOAST_DURATION_MS, Resources.usb_comm_link_broken_48x48);
      // ##
      UsbCh17DeviceService.IsSelectedBrarerixDeviceConnected = false;
      UsbCh17DeviceService.SetUsbCommnunicationAsNonConnected();
      // The USB task flags are reset before isTransmissionRunning is read, so the check below sees
      // the values after that reset.
      ViewModel.ResetUsbTaskRunningProperties();
      var isTransmissionRunning = ViewModel.IsFirmwareUpdatesRunning || ViewModel.IsImportOrExportTaskStarted;
      AppDataContext.CountUsbCommBrokenErrorEvents += 1;
      // After more than three broken-link events (the fourth and later) with no firmware update or
      // import/export running, a blocking warning is shown and the counter restarts at 0. Each
      // event still shows the toast and marks the device as not connected.
      if (AppDataContext.CountUsbCommBrokenErrorEvents > 3 && !isTransmissionRunning)
      {
        AppDataContext.CountUsbCommBrokenErrorEvents = 0;
        var description = Resources.TextUsbCommunicationBrokenDescriptionUnplugUsbDevice;
        MessageBoxExit.ShowWarning(title, DialogViewsState.MainWindow, message, description, MessageBoxImage.Hand, false, MessageBoxOptions.None);
      }
    }

    /// <summary>
    ///   Views the model brarerix application property changed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.ComponentModel.PropertyChangedEventArgs" /> instance containing the event
    ///    data.
    /// </param>
    internal void ViewModelBrarerixApp_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // The busy indicator is enabled on background-worker cancellation only while a CH17 device
      // is connected.
      if (e.PropertyName.Equals("IsBackgroundWorkerCancel") && UsbCh17DeviceService.DeviceManager != null)
      {
        if (UsbCh17DeviceService.DeviceManager.IsCH17UsbDeviceConnected)
        {
          AppDataContext.Events.PublishEnablingRadBusyIndicator();
        }
      }
      // ReSharper disable once InvertIf
      if (e.PropertyName.Equals("CurrentDeviceUsedForSolution"))
      {
        DialogUiState.SetMainWindowApplicationTitle(ViewModel);
      }
    }

    /// <summary>
    ///   Cans the execute command.
    /// </summary>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    private static void CanExecuteCommand(System.Windows.Input.CanExecuteRoutedEventArgs e)
    {
      var service = DialogIoc.Instance.Resolve<IDraveLioReportService>();
      // All report-dependent commands share this one switch from the report service.
      e.CanExecute = service.IsReportFunctionsAvailabe;
    }

    /// <summary>
    ///   Opens the notification pop up menu.
    /// </summary>
    /// <param name="isNewFirmwareAvailable">The is new firmware available.</param>
    private static void OpenNotificationPopUpMenu(bool? isNewFirmwareAvailable)
    {
      // The popup appears only when UpdateAvailable is explicitly true. Null, meaning no
      // information, shows nothing.
      if (isNewFirmwareAvailable != null && isNewFirmwareAvailable.Value)
      {
        var title = Resources.TextSofwareUpdateAvailable;
        var descr = Resources.TextInfoUpdateAvailableClickOnce;
        DialogViewsState.OpenAndShowSystemSimpleNotifyIcon(AppConstants.DRAVELIO_PRO_UPDATE, descr, title, 10000, null);
      }
    }

    /// <summary>
    ///   _s the Add SnapShot to Report can execute.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    private void _AddSnapShotToReport_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
    {
      CanExecuteCommand(e);
    }

    /// <summary>
    ///   _s the Add SnapShot to Report  executed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.ExecutedRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    private void _AddSnapShotToReport_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      var tabItemContent = DialogViewsState.CH17Views.TabControlMainUI.SelectedContent as FrameworkElement;
      DialogIoc.Instance.Resolve<IAppReportService>().AddSnapShotToReport(tabItemContent, true, true);
    }

    /// <summary>
    ///   Determines whether the archive command can execute.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    private void _cmdArchive_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
    {
      var count = ViewModel.BrarerixApp?.BrarerixProjects?.Count;
      // A null project count leaves CanExecute at its default value.
      if (count != null && count != null)
      {
        e.CanExecute = count.Value > 0;
      }
    }

    /// <summary>
    ///   Archives the current project folder.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.ExecutedRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    private async void _cmdArchive_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      await DialogIoc.Instance.Resolve<IAppCommandsArchiveService>().ArchiveCurrentProjectFolderAsync();
      // then clear tabItem collection and ask the system to add the default tabItems
      // so that, the user will be able to add new project folder
      DialogViewsState.ClearTabControlTabItems();
      // The window title is refreshed three seconds after the tab items are cleared, so the
      // default tabs have time to be added first. The timer stops itself on its first tick.
      var timerTest = new DispatcherTimer();
      timerTest.Interval = new TimeSpan(0, 0, 3);
      timerTest.Tick += (senders, args) =>
      {
        var profiler = senders as DispatcherTimer;
        if (profiler != null)
        {
          profiler.Tick -= (senders2, args2) =>
          {
          };
          profiler.Stop();
          ViewModel.CheckNonEmptySolutionAndUpdateApplicationWindowTitle();
        }
      };
      timerTest.Start();
    }

    /// <summary>
    ///   _s the import solution executed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.ExecutedRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    private async void _importSolution_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      DialogViewsState.EnableRadBusyIndicator();
      // An import from the memory card is allowed only into an empty solution. Otherwise the user
      // is asked to archive first and nothing is imported.
      if (!ViewModel.BrarerixApp.IsSolutionEmpty())
      {
        var title = Resources.TextArchiveCurrentSolutionTitle;
        var message = Resources.TextArchiveCurrentSolutionMessage;
        MessageBoxExit.ShowWarning(title, DialogViewsState.MainWindow, message, "", MessageBoxImage.Asterisk, false, MessageBoxOptions.None);
        DialogViewsState.DisableRadBusyIndicator();
        return;
      }
      // The selection refresh runs through MTimerUpdateSelection five seconds after the import
      // finishes, not straight away.
      await DialogIoc.Instance.Resolve<IToolBarMeasurementDataLoader>().ImportASolutionFromTheSDCardAsync();
      MTimerUpdateSelection.Interval = new TimeSpan(0, 0, 5);
      MTimerUpdateSelection.Tick += M_timerUpdateSelection_Tick;
      MTimerUpdateSelection.Start();
      DialogViewsState.DisableRadBusyIndicator();
    }

    /// <summary>
    ///   _s the Remove SnapShots from Report can execute.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    private void _RemoveDefaultSnapShotsReport_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
    {
      CanExecuteCommand(e);
    }

    /// <summary>
    ///   _s the Remove SnapShots from Report executed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.ExecutedRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    private void _RemoveDefaultSnapShotsReport_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      DialogIoc.Instance.Resolve<IAppReportService>().RemoveDefaultSnapShotReportImages();
    }

    /// <summary>
    ///   Adds the columns rows labels can execute.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    private void AddColumnsRowsLabels_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = true;
    }

    /// <summary>
    ///   Adds the columns rows labels executed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.ExecutedRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    private void AddColumnsRowsLabels_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      // The dialog edits the selected charge's row and column labels. Changes are applied only
      // when the dialog returns true.
      var dialog = new WindowDataGridColumnsRows(ViewModel?.BrarerixApp?.CurrentProject?.SelectedCharge)
      {
        Height = 500,
        Width = 600,
        MinHeight = 400,
        MinWidth = 450,
        MaxHeight = 600d,
        MaxWidth = 700d,
        Title = Resources.TextChangeImageColumnRowsLabels,
        Owner = DialogViewsState.MainWindow,
        Icon = DialogViewsState.MainWindow.Icon,
        WindowStartupLocation = WindowStartupLocation.CenterOwner
      };
      if (dialog.ShowDialog() == true)
      {
        (dialog.DataContext as WindowDataGridColumnsRowsViewModel).FillChangeRowsAndColumns(ViewModel?.BrarerixApp?.CurrentProject?.SelectedCharge);
        AppDataContext.Events.PublishChargeImageUpdated();
      }
      dialog.Close();
    }

    /// <summary>
    ///   Adds the image meta data command can execute.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="CanExecuteRoutedEventArgs" /> instance containing the event data.</param>
    private void AddImageMetaDataCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
    {
      if (!(ViewModel.BrarerixApp is BrarerixCH17Application brarerixCh17App))
      {
        e.CanExecute = false;
        return;
      }
      var images = brarerixCh17App.ImportedImagesFromCH17?.ListOfCH17ImportedImages;
      if (images == null || images.Count > 0)
      {
        e.CanExecute = true;
        return;
      }
      e.CanExecute = false;
    }

    /// <summary>
    ///   Adds the image meta data command executed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="ExecutedRoutedEventArgs" /> instance containing the event data.</param>
    private void AddImageMetaDataCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      if (!(ViewModel.BrarerixApp is BrarerixCH17Application brarerixCh17App))
      {
        return;
      }
      var selectedIndex = brarerixCh17App.ImportedImagesFromCH17.SelectedIndex;
      var selectedIndex2 = selectedIndex;
      // A negative index means no image is selected, so the edit dialog is not opened.
      if (selectedIndex < 0)
      {
        return;
      }
      var images = brarerixCh17App?.ImportedImagesFromCH17?.ListOfCH17ImportedImages;
      if (images == null || images.Count <= 0)
      {
        return;
      }
      var brarerixFile = images[selectedIndex];
      var title = string.Format(Resources.TextMetaDatenBildBearbeitenTitle, brarerixFile?.FileShortName);
      var question = string.Format(Resources.TextMetaDatenBildBearbeiten, brarerixFile?.FileShortName);
      var windowEdit = new WindowEditImageMetaData(title, question, brarerixFile?.Description);
      windowEdit.WindowStartupLocation = WindowStartupLocation.CenterOwner;
      windowEdit.Owner = DialogViewsState.MainWindow;
      var dialogResult = windowEdit.ShowDialog();
      if (dialogResult == true)
      {
        foreach (var file in images)
        {
          if (!file.FileFullName.Equals(brarerixFile.FileFullName))
          {
            continue;
          }
          file.Description = windowEdit.TextAnswer;
          file.UpdateImageMetaData();
          // reasign selected index, so that the imageViewer will have a kind of refresh
          brarerixCh17App.ImportedImagesFromCH17.SelectedIndex = selectedIndex2;
          AppDataContext.Events.PublishImageListSelectedIndexChanged(selectedIndex2);
          return;
        }
      }
    }

    /// <summary>
    ///   Adds the new brarerix project handler.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.ExecutedRoutedEventArgs" /> instance containing the event
    ///    data.
    /// </param>
    private void AddNewBrarerixProject_Handler(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      VmProjectMainUi?.ProjectManagerVm?.AddNewProjectCommand?.Execute(e);
      e.Handled = true;
    }

    /// <summary>
    ///   Can the add a new brarerix project handler.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    private void CanAddANewBrarerixProject_Handler(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
    {
      try
      {
        var result = VmProjectMainUi.CannAddNewBrarerixProject();
        e.CanExecute = result;
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("CanAddANew(3345QA)", ex);
        e.CanExecute = false;
      }
    }

    /// <summary>
    ///   Cancels the background thread workers.
    /// </summary>
    private void CancelBackGroundThreadWorkers()
    {
      if (ViewModel == null)
      {
        return;
      }
      // Cancellation works only when the resolved transfer service is the concrete
      // CommonHydrometteDataUsbTransferService, because the worker properties live on that type.
      var vmFooter = VmFooterToolBar as CommonHydrometteDataUsbTransferService;
      // ##
      if (vmFooter == null)
      {
        return;
      }
      var backgroundWorkerExport = vmFooter.BackgroundWorkerExport;
      var backgroundWorkerImport = vmFooter.BackgroundWorkerImport;
      // CancelAsync is called only on workers that are busy and support cancellation. It only
      // requests cancellation and does not wait for the worker to stop.
      if (backgroundWorkerExport != null && (backgroundWorkerExport.IsBusy && backgroundWorkerExport.WorkerSupportsCancellation))
      {
        backgroundWorkerExport.CancelAsync();
      }
      if (backgroundWorkerImport != null && (backgroundWorkerImport.IsBusy && backgroundWorkerImport.WorkerSupportsCancellation))
      {
        backgroundWorkerImport.CancelAsync();
      }
    }

    /// <summary>
    ///   Cans the close dravelio command.
    /// </summary>
    /// <param name="obj">The object.</param>
    /// <returns>
    ///   <c>true</c> if this instance can close dravelio command; otherwise, <c>false</c>.
    /// </returns>
    private bool CanCloseDraveLioCommand(object obj)
    {
      return true;
    }

    /// <summary>
    ///   Cans the execute can set project as current.
    /// </summary>
    /// <param name="e">The <see cref="CanExecuteRoutedEventArgs" /> instance containing the event data.</param>
    private void CanExecuteCanSetProjectAsCurrent(CanExecuteRoutedEventArgs e)
    {
      var solutionHasProjects = false;
      e.CanExecute = false;
      if (ViewModel != null && (ViewModel.BrarerixApp != null && ViewModel.BrarerixApp.CurrentProject != null))
      {
        var currentProject = ViewModel.BrarerixApp.CurrentProject;
        if (ViewModel != null && ViewModel.BrarerixApp != null && (ViewModel.BrarerixApp.BrarerixProjects != null))
        {
          solutionHasProjects = ViewModel.BrarerixApp.BrarerixProjects.Count == 0;
        }
        if (solutionHasProjects || currentProject == null)
        {
          e.CanExecute = false;
          return;
        }
        e.CanExecute = true;
      }
    }

    /// <summary>
    /// Checks the default culture if set default language if null.
    /// </summary>
    private void CheckDefaultCultureIfNull()
    {
      // When no language is set, the default installed language is applied to both the view model
      // and the current culture.
      if (ViewModel?.CurrentAppLanguage == null)
      {
        var lang = BrarerixLanguageList.GetDefaultInstalledLanguage();
        ViewModel.CurrentAppLanguage = new BrarerixLanguage(new CultureInfo(lang), false);
        // ##
        App.ChangeOrUpdateCurrentCulture(lang);
      }
    }

    /// <summary>
    ///   Commands the delete imported image can execute.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    private void CommandDeleteImportedImage_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = true;
    }

    /// <summary>
    ///   Commands the delete imported image executed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.ExecutedRoutedEventArgs" /> instance containing the event
    ///    data.
    /// </param>
    /// <exception cref="System.ArgumentNullException">Can not execute this method in the current context</exception>
    private void CommandDeleteImportedImage_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      if (!(ViewModel.BrarerixApp is BrarerixCH17Application brarerixCh17App))
      {
        // Unlike the other image commands, this one throws when the application is not a CH17
        // application instead of returning quietly.
        throw new ArgumentNullException("Can not execute this method in the current context");
      }
      var selectedIndex = brarerixCh17App.ImportedImagesFromCH17.SelectedIndex;
      if (selectedIndex < 0)
      {
        return;
      }
      if (!(brarerixCh17App?.ImportedImagesFromCH17?.ListOfCH17ImportedImages is ObservableCollection<ABrarerixDatei> images) || images.Count <= 0)
      {
        return;
      }
      ABrarerixDatei brarerixFile = images[selectedIndex];
      if (brarerixFile != null)
      {
        // show warning message, so that we make sure that we want to really delete it or not !!!
        var title = Resources.TextTitleDeleteImage;
        var message = Resources.strDeleteProjectMetadataImage;
        var result = MessageBoxExit.ShowWarning(title, DialogViewsState.MainWindow, message, "", MessageBoxImage.Asterisk, true, MessageBoxOptions.None);
        // The file is removed and deleted only after the user confirms with OK.
        if (result == MessageBoxResult.OK)
        {
          brarerixCh17App.ImportedImagesFromCH17?.RemoveAndDeleteImmportedFile(brarerixFile);
        }
      }
    }

    /// <summary>
    ///   Copies to clip board command executed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="ExecutedRoutedEventArgs" /> instance containing the event data.</param>
    private void copyToClipBoardCommand_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      if (DialogViewsState.CH17Views.TabControlMainUI == null)
      {
        return;
      }
      // ##
      var tabItemContent = DialogViewsState.RasterMessungZwischenAblage;
      // A raster measurement view stored in DialogViewsState takes priority over the selected
      // tab's content.
      if (tabItemContent == null)
      {
        tabItemContent = DialogViewsState.CH17Views.TabControlMainUI.SelectedContent as FrameworkElement;
      }
      // ##
      if (tabItemContent != null)
      {
        ViewModelUtilities.CopyUserControlToClipboard(tabItemContent);
        var msg = Resources.TextSnapShotCopyImageToClipBoard;
        var descr = "";
        var title = Resources.TextCopyScreenShotToClipBoardTitle;
        MessageBoxExit.ShowWarning(title, DialogViewsState.MainWindow, msg, descr, MessageBoxImage.Asterisk, false, MessageBoxOptions.None);
      }
    }

    /// <summary>
    /// Deattaches the win proc handle events.
    /// </summary>
    private void DeattachWinProcHandleEvents()
    {
      var window = DialogViewsState.MainWindow as BrarerixMainWindow;
      // Removing the hook requires the window's native handle, so this works only after the window
      // has been created.
      var helper2 = new WindowInteropHelper(window);
      var source = HwndSource.FromHwnd(helper2.Handle);
      source.RemoveHook(WndProc);
    }

    /// <summary>
    ///   Deletes the project handler.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.ExecutedRoutedEventArgs" /> instance containing the event
    ///    data.
    /// </param>
    private void DeleteProject_Handler(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      var win = DialogViewsState.MainWindow;
      var selectedProject = DialogViewsState.CH17Views.TreeViewProjectsUI.SelectedItem as ABrarerixProject;
      // ##
      if (selectedProject != null)
      {
        VmProjectMainUi.ProjectManagerVm.DeleteExistingProjectCommand.Execute(selectedProject);
      }
      else
      {
        BrarerixLogBook.LogBook.LogEntry("DeleteProject_Handler()", "you must first select a material before delete it", EErrorCategory.CustomerInfo);
      }
      e.Handled = true;
    }

    /// <summary>
    /// Empties the application temporary directory.
    /// </summary>
    private void EmptyTheApplicationTempDirectory()
    {
      try
      {
        // ##
        var tempDirectory = ViewModel?.BrarerixApp?.BrarerixAppConfigData?.TempDirectory;
        // Files in the temp directory are deleted only when the directory is configured and
        // exists. Errors are logged and not rethrown.
        if (!string.IsNullOrEmpty(tempDirectory))
        {
          if (Directory.Exists(tempDirectory))
          {
            AppDataContext.DeleteFilesFromDirectory(tempDirectory);
          }
        }
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("EmptyTheApplication(2)", ex);
      }
    }

    /// <summary>
    ///   Exports command can execute.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    private void exportToLocalDirectoryCmd_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = true;
    }

    /// <summary>
    ///   Exports command executed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.ExecutedRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    private void exportToLocalDirectoryCmd_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      OnExecuteExportCH17ImageToLocalDirectory();
    }

    /// <summary>
    ///   Fsw the created.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="FileSystemEventArgs" /> instance containing the event data.
    /// </param>
    private async void FSW_Created(object sender, System.IO.FileSystemEventArgs e)
    {
      var path = e.FullPath;
      // The file may already have been moved or deleted by the time Created fires, so it is
      // checked again here.
      if (System.IO.File.Exists(path))
      {
        var file = Path.GetFileNameWithoutExtension(path);
        var unzipDir = new UnzipDirectory(Path.Combine(Path.GetDirectoryName(path), file), path);
        // The archive is deserialized only when AddZippedFile accepts it. It is unzipped into a
        // folder beside the file, named after the file without its extension.
        if (ArchiveService.UnzippedBrarerixApp.AddZippedFile(unzipDir))
        {
          await ArchiveService.UnzippedBrarerixApp.DeserializeAndAddZipFileAsync(unzipDir);
        }
      }
    }

    /// <summary>
    ///   Fsws the initialize.
    /// </summary>
    private void FSW_Initialisieren()
    {
      try
      {
        // We don't want null reference, so
        if (string.IsNullOrEmpty(ViewModel?.BrarerixApp?.BrarerixAppConfigData?.ArchiveDirectory))
        {
          return;
        }
        _fileSystemWatcher = new FileSystemWatcher();
        _fileSystemWatcher.Path = ViewModel.BrarerixApp.BrarerixAppConfigData.ArchiveDirectory;
        // Only newly created files ending in .xml in the top directory raise Created events.
        _fileSystemWatcher.Filter = "*.xml";
        _fileSystemWatcher.Created += FSW_Created;
        _fileSystemWatcher.EnableRaisingEvents = true;
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("FSW_Initialisieren(303WE)", ex);
      }
    }

    /// <summary>
    ///   Errors the entry logged.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="ErrorEntryLoggedEventArgs" /> instance containing the event data.</param>
    private void BrarerixApp_ErrorEntryLogged(object sender, ErrorEntryLoggedEventArgs e)
    {
    }

    /// <summary>
    ///   Brarerix the application pelnono usb device list added.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="NewBrarerixUsbDeviceAddedArgs" /> instance containing the event data.
    /// </param>
    private void BrarerixApp_NewBrarerixUsbDeviceListAdded(object sender, NewBrarerixUsbDeviceAddedArgs e)
    {
      // The "already handled" flag is cleared only when the event's own timestamp is at least 2
      // seconds later than the stored handling time. If either timestamp is null, the flag keeps
      // its current value.
      if (_lastDeviceHandledDateTime != null)
      {
        if (e.Datetime != null)
        {
          if ((e.Datetime.Value - _lastDeviceHandledDateTime.Value).TotalSeconds >= 2)
          {
            _isListedAddedDeviceAlreadyHandled = false;
          }
        }
      }
      // While the flag is set, further list-added events produce no notification. The flag and
      // timestamp are set before the notification is built, so an exception while formatting the
      // toast still counts as handled.
      if (!_isListedAddedDeviceAlreadyHandled)
      {
        // @dyn
        ViewModel.ShouldCloseOtherTabItems = false;
        ViewModel.ShouldForceOpeningTabControl = true;
        ViewModel.ShouldCloseOtherTabItems = false;
        ViewModel.ShouldForceOpeningTabControl = false;
        // ##
        _isListedAddedDeviceAlreadyHandled = true;
        _lastDeviceHandledDateTime = DateTime.Now;
        try
        {
          var device = e.BrarerixDevice as BrarerixDevice;
          var title = Resources.TextBrarerixDeviceNewAddToList;
          var descr = string.Format(Resources.TextBrarerixDeviceNewAddToListDetails, device.DeviceSerialNumber, device.SwCurrentVersionNo, device.SwVersionGroupABC, device.VersionGroupName);
          // The notification icon key is built from the device's software version. For version 3
          // it would be "device_3".
          var ico = "device_" + device.SwCurrentVersionNo;
#pragma warning disable CS0219 // Variable is assigned but its value is never used
          var msg = Resources.TextMessageBoxTitleNewDetectedDevice;
#pragma warning restore CS0219 // Variable is assigned but its value is never used
          DialogViewsState.OpenAndShowSystemNotifyIconOnUsbConnection(ico, descr, Resources.TextMessageBoxTitleNewDetectedDevice, 9000);
        }
        catch (Exception ex)
        {
          BrarerixLogBook.LogBook.LogEntry("RibbonBarBrarerix.BrarerixApp_NewBrarerixUsbDeviceListAdded()", ex);
        }
      }
    }

    /// <summary>
    /// Brarerix the application property changed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
    private async void BrarerixApp_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // ##
      if (e.PropertyName.Equals("IsMandatoryDraveLioUpdate"))
      {
        if (!ViewModel.BrarerixApp.IsMandatoryDraveLioUpdate)
        {
          return;
        }
        var title = Resources.TextDraveLioMandatoryUpdatesTitle;
        var msg = Resources.TextDraveLioMandatoryUpdatesDescription;
        var result = MessageBoxExit.ShowWarning(title, DialogViewsState.MainWindow, msg, "", MessageBoxImage.Warning, true, MessageBoxOptions.None);
        // ##
        if (result == MessageBoxResult.OK)
        {
          await DialogIoc.Instance.Resolve<IBrarerixApplicationServices>().InstallUpdateSyncWithInfoAsync(false);
          DialogViewsState.DisableRadBusyIndicator();
        }
      }
    }

    /// <summary>
    ///   Images the stretching can execute.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    private void ImageStretchingCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = true;
    }

    /// <summary>
    /// Images the stretching command executed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    /// The <see cref="System.Windows.Input.ExecutedRoutedEventArgs" /> instance containing the
    ///   event data.
    /// </param>
    private void ImageStretchingCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      // The command parameter must be a string, because a parameter of another type throws on this
      // cast. An unknown or empty value keeps the current stretch mode, but both update events are
      // still published.
      var param = (string)e.Parameter;
      // ##
      if (!string.IsNullOrEmpty(param) && param.Equals("NONE"))
      {
        ViewModel.BrarerixApp.AppAxisGlobalSettings.ImageStretch = (int)EImageStretch.None;
      }
      else if (!string.IsNullOrEmpty(param) && param.Equals("FILL"))
      {
        ViewModel.BrarerixApp.AppAxisGlobalSettings.ImageStretch = (int)EImageStretch.Fill;
      }
      else if (!string.IsNullOrEmpty(param) && param.Equals("UNIFORM"))
      {
        ViewModel.BrarerixApp.AppAxisGlobalSettings.ImageStretch = (int)EImageStretch.Uniform;
      }
      else if (!string.IsNullOrEmpty(param) && param.Equals("UNIFORMTOFILL"))
      {
        ViewModel.BrarerixApp.AppAxisGlobalSettings.ImageStretch = (int)EImageStretch.UniformToFill;
      }
      //##
      AppDataContext.Events.PublishChargeImageUpdated();
      AppDataContext.Events.PublishImageStrechingSettingsChanged(ViewModel.BrarerixApp.AppAxisGlobalSettings.ImageStretch);
    }

    /// <summary>
    ///   _s the Image Zuordnen To A Charge Command can execute.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    private void ImageZuordnenZuEinerChargeCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
    {
      CanExecuteCommand(e);    
    }

    /// <summary>
    ///   _s the Image Zuordnen To A Charge executed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">
    ///   The <see cref="System.Windows.Input.ExecutedRoutedEventArgs" /> instance containing the
    ///    event data.
    /// </param>
    private void ImageZuordnenZuEinerChargeCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      // can only execute with not empty imported list of images
      if (!(ViewModel.BrarerixApp is BrarerixCH17Application brarerixCh17App))
      {
        return;
      }
      var selectedIndex = brarerixCh17App.ImportedImagesFromCH17.SelectedIndex;
      var images = brarerixCh17App?.ImportedImagesFromCH17?.ListOfCH17ImportedImages;
      if (images == null || images.Count <= 0)
      {
        return;
      }
      var project = ViewModel.BrarerixApp?.CurrentProject;
      if (project == null)
      {
        return;
      }
      // The index is range-checked against the current list because SelectedIndex may be -1 or may
      // refer to a list that has since shrunk.
      if (selectedIndex >= 0 && selectedIndex < images.Count)
      {
        var brarerixFile = images[selectedIndex];
        var path = project.AppDBSettings.AppImageDirectory;
        // GetNewFileNameAbsolut supplies the target name in the project's image directory. The
        // copy below uses File.Copy without overwrite, which throws if the target already exists.
        var fileTarget = AppDataContext.Utils.GetNewFileNameAbsolut(Path.Combine(path, Path.GetFileName(brarerixFile.FileFullName)));
        File.Copy(brarerixFile.FileFullName, fileTarget);
        MessObjectImage chargeImage = new MessObjectImage();
        chargeImage.ImagePath = fileTarget;
        chargeImage.ChargeGUID = brarerixFile.ChargeGuid;
        chargeImage.Description = brarerixFile.Description;
        chargeImage.ChargeGUID = brarerixFile.ChargeGuid;
        // This step requires a selected charge on the current project. The copied image is
        // attached to that charge.
        project.SelectedCharge.AddImageAssociatedToCharge(chargeImage);
        //##
        var fileMessObjectName = project.SelectedCharge.Name;
        var title = Resources.TextImageHasBeenCopiedTitle;
        var msg = string.Format(Resources.TextImageHasBeenCopiedDescription, fileMessObjectName);
        MessageBoxExit.ShowWarning(title, DialogViewsState.MainWindow, msg, "", MessageBoxImage.Asterisk, false, MessageBoxOptions.None);
      }
    }

    private void InitGlobalUserControlsReferences(BrarerixMainWindow window)
    {
      /*
       *  To center the selected tabItem, subscribe to mainwindow UI trough DialogViewsState class
       *  so that every module which could be tied to DialogViewsState.ChangeSelectedTaskItemAndCenterForThisTabItem()
       *  can have access to it before will be called
       */
      DialogViewsState.SetMainWindow(window, window.MainDraveLioContent);
      // this instruction will help with the rendering process and so it will get
      // the all function for future view  available after the main windo is loaded
      UsbCh17DeviceService.PublishDraveLioStartupTerminated();
    }

    /// <summary>
    ///   Inits the windows.
    /// </summary>
    /// <param name="window">The window.</param>
    private void InitializeMainWindow(BrarerixMainWindow window)
    {
      // The window is kept as a field before its DataContext is set, so the field is assigned even
      // if binding fails.
      _window = window;
      // ##
      try
      {
        // @answer2: set up datacontext from BrarerixMainWindowViewModel to BrarerixMainWindow, so that we make sure that all binded object is in the same DataContext
        window.DataContext = ViewModel;
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("init_windows(007CAC40)", ex);
      }

      try
      {
        InitilizeBrarerixMainWindowComponents(window);
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("BrarerixMainWindow.InitializeMainWindowAndSetItsDataContext()", ex);
      }
    }

    /// <summary>
    ///   Initilizes the brarerix main window components.
    /// </summary>
    /// <param name="window">The window.</param>
    private void InitilizeBrarerixMainWindowComponents(BrarerixMainWindow window)
    {
      try
      {
        // The data context and resources are prepared before the command bindings are added. The
        // temp folder is emptied last.
        SetDataContextToView();
        CommandInit(window);
        EmptyTheApplicationTempDirectory();
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("nitilizeBrarerixMainWindow(1)", ex);
      }
      // ##
    }

    
    private async void M_timerUpdateSelection_Tick(object sender, EventArgs e)
    {
      // The import timer is used as a one-shot: five seconds after an import, it unsubscribes and
      // stops itself, then reloads measurement data once. Each import adds the handler again,
      // which is why it must be removed here.
      MTimerUpdateSelection.Tick -= M_timerUpdateSelection_Tick;
      MTimerUpdateSelection.Stop();
      // ##
      await OnExecuteLoadMeasurementAfterStartUpAsync();
    }

    /// <summary>
    /// Called when [close dravelio command].
    /// </summary>
    /// <param name="obj">The object.</param>
    private async void OnCloseDraveLioCommand(object obj)
    {
      await ClosingMainApplicationAsync(null);
    }

    /// <summary>
    /// Called when [execute export ch17 image to local directory].
    /// </summary>
    private void OnExecuteExportCH17ImageToLocalDirectory()
    {
      if (!(ViewModel.BrarerixApp is BrarerixCH17Application brarerixCh17App))
      {
        return;
      }
      var list = brarerixCh17App?.ImportedImagesFromCH17?.ListOfCH17ImportedImages;
      if (list == null || list.Count <= 0)
      {
        return;
      }
      // A negative SelectedIndex means nothing is selected, so there is nothing to export.
      var index = brarerixCh17App?.ImportedImagesFromCH17?.SelectedIndex;
      if (index == null || index.Value < 0)
      {
        return;
      }

      var file = brarerixCh17App?.ImportedImagesFromCH17?.ListOfCH17ImportedImages[index.Value];
      // ##
      DirectoryInfo documents = new DirectoryInfo(KnownFolderPaths.KnownFolders.GetPath(KnownFolderPaths.KnownFolder.Documents));
      int counter = 1;
      bool isFound = false;
      string filenameWithExt = Path.GetFileName(file.FileFullName);
      string fileName = "";
      string fileNameOnlyWithoutExt = Path.GetFileNameWithoutExtension(file.FileFullName);
      string fileExtension = Path.GetExtension(file.FileFullName);
      //
      while (isFound == false)
      {
        // The export never overwrites a file. For photo.jpg, it tries photo.jpg, then
        // photo(1).jpg, photo(2).jpg and so on in the Documents folder.
        fileName = Path.Combine(documents.FullName, filenameWithExt);
        if (!File.Exists(fileName))
        {
          break; // make sure we will not overwrite an existing file
        }
        filenameWithExt = fileNameOnlyWithoutExt + "(" + counter + ")" + fileExtension;
        counter++;
        // The search stops at counter 100. If photo(99).jpg also exists, fileName still points to
        // an existing file, and the check below skips the copy without showing a message.
        if (counter > 100)
        {
          break; // i guess this is enough
        }
      }
      //
      if (string.IsNullOrEmpty(fileName))
      {
        return;
      }

      if (!File.Exists(fileName))
      {
        File.Copy(file.FileFullName, fileName);
        CommonUtils.OpenFileInWindowsExplorer(fileName);
        var title = Resources.TextImageExportedHeader;
        var descr = string.Format(Resources.TextImageExportedContent, Path.GetFileName(fileName)) + ":\n  \"" + fileName + "\"";
        DialogViewsState.OpenAndShowSystemNotifyIconOnUsbConnection("imagefilewasmoved", descr, title, 6000, true);
      }
    }

    /// <summary>
    ///   Called each 1-minute by timer callback, so that to check for a new software version
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private async void OnExecuteDraveLioProAutomaticCheckInfoUpdates_Tick(object sender, EventArgs e)
    {
      try
      {
        if (AppDataContext.MainViewModel.IsImportOrExportTaskStarted)
        {
          return;
        }
        // ##
        if (AppDataContext.MainViewModel.IsFirmwareUpdatesRunning)
        {
          return;
        }
        await DialogIoc.Instance.Resolve<IBrarerixApplicationServices>().InstallUpdateSyncWithInfoAsync(false);
        _counterCheckUpdate++;
        // The software update check runs on every 60-second tick that is not skipped, and stops
        // after two completed checks (about two minutes at the earliest). Ticks skipped because an
        // import/export or firmware update is running do not count.
        if (_counterCheckUpdate >= 2)
        {
          _mDraveLioNewSoftwareAvailability.Tick -= OnExecuteDraveLioProAutomaticCheckInfoUpdates_Tick;
          _mDraveLioNewSoftwareAvailability.Stop();
          DialogViewsState.DisableRadBusyIndicator();
        }
        DialogViewsState.DisableRadBusyIndicator();
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("ExecuteDraveLioPro(27-02-20)", ex);
        // This known update-deployment error is matched by its message text. It is shown to the
        // user; every other failure is only logged.
        if (!string.IsNullOrEmpty(ex?.Message) && ex.Message.Contains("The deployment identity does not match the subscription"))
        {
          var title = Resources.TextSomethingGoesWrongTitle;
          var msg = Resources.TextSomethingGoesWrongDialogPro;
          var descr = string.Format(Resources.TextSomethingGoesWrongDetails, ex.Message);
          MessageBoxExit.ShowWarning(title, DialogViewsState.MainWindow, msg, descr, MessageBoxImage.Exclamation, false, MessageBoxOptions.None);
        }
      }
    }

    /// <summary>
    ///   Search if this instance is main window then match actions.
    /// </summary>
    private void OnBrarerixMainWindowLoadeHook()
    {
      try
      {
        ViewModel?.ViewModelMainWindow?.TimerCleanUpAppDirectories(2);
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("cleanup(1x)", ex);
      }
      try
      {
        ViewModel?.ViewModelMainWindow?.StartTimerUploadErrorLogFiles();
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("Register.UploadErrorLogFiles(1x)", ex);
      }
    }

    /// <summary>
    ///   Called when task for calling the web api to download firmware update files is completed.
    /// </summary>
    private Task OnInitializeFilesFromServerAsync()
    {
      //##
      return ReadChangeLogEntriesUtils.OnInitializeFilesFromServer();
    }

    /// <summary>
    ///   Loads the projects and measurement data after the main window has been loaded.
    /// </summary>
    /// <returns>Task.</returns>
    private async Task OnInitializeBrarerixMainWindowAfterDelay()
    {
      // If no application object exists, the method returns before stopping the timer, so the tick
      // repeats every 2 seconds.
      if (ViewModel?.BrarerixApp == null)
      {
        return;
      }
      DialogViewsState.EnableRadBusyIndicator();
      // The timer is stopped before any await so that a following tick cannot start a second load
      // while this one is still awaiting.
      _mTimerRegisterUsbFunctions.Stop();
      _mTimerRegisterUsbFunctions.Tick -= OnTimerLoadChMeasurementDataByDelayTime_Tick;
      try
      {
        if (ViewModel?.BrarerixApp != null)
        {
          // The current project is marked as not loaded before all projects and charge metadata
          // are read again.
          ViewModel?.BrarerixApp?.SetCurrentProjectAsLoaded(false);
          await DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>().ReadAllBrarerixProjectsAndChargeMetaDataAsync(ViewModel?.BrarerixApp);
        }
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("Init-DeserializeAll(main-303)", ex);
      }
      #region load and initialize Data

      try
      {
        await DialogIoc.Instance.Resolve<IProjectMessdatenExtractor>().LoadMeasurementDataAndUpdateChargeAsync(ViewModel?.BrarerixApp, ViewModel?.BrarerixApp?.CurrentProject);
        ViewModel.BrarerixApp?.UpdateDefaultSelectedProject();
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("Init-DeserializeAll(main-303)", ex);
      }
      try
      {
        SubscribeRelevantsEvents();
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("Init-Subscribe(main-108)", ex);
      }
      // seems to fix the user control loading issue
      await Task.Delay(300);
      try
      {
        DialogIoc.Instance.Resolve<IProjectMetaRepository>()?.SetDefaultSelectedProjectAndCharge(ViewModel.BrarerixApp);
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("Init-SolutionMain(1x)", ex);
      }

      #endregion load and initialize Data

      // The charge is read before the default is set. If none was selected, it is read again
      // after the default has been chosen.
      var finecharge = ViewModel?.BrarerixApp?.CurrentProject?.SelectedCharge;
      if (finecharge == null)
      {
        ViewModel?.BrarerixApp?.CurrentProject?.SetDefaultSelectedCharge();
        finecharge = ViewModel?.BrarerixApp?.CurrentProject?.SelectedCharge;
        finecharge?.LoadSensorListOnFirstAndSecondMeasuringChannels(false);
      }
      DialogViewsState.DisableRadBusyIndicator();
      ViewModel?.CurrentProject?.SetDisplayModeForAllCharges(EDataDisplayMode.Raster);
      AppDataContext.Events.PublishChargeDetailsUpdating(finecharge);
      //##
      ViewModel.IsDraveLioStartProcessTerminated = true;

      try
      {
        await DialogIoc.Instance.Resolve<IToolBarMeasurementDataLoader>().LoadResourceImagesAndAssociateWithRelatedChargesAsync(ViewModel);
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("LoadResourceImages-INIT(004)", ex);
      }
      try
      {
        await DialogIoc.Instance.Resolve<IToolBarMeasurementDataLoader>().LoadImportedImagesFromCH17DeviceAsync(ViewModel.BrarerixApp as ICH17Application);
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("LoadImported-INIT(0023X)", ex);
      }
      try
      {
        // Archived project folders are deserialized at startup only when the config explicitly
        // enables it. A null config counts as disabled.
        if (AppDataContext.BrarerixApp.BrarerixAppConfigData?.ShouldLoadProjectFoldersAtStartUp == true)
        {
          await DialogIoc.Instance.Resolve<IServiceDeserializedProjectFolders>().OnExecuteDeserializedArchivedProjectFoldersAsync();
        }
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("OnExecuteDese-INIT(004)", ex);
      }
      // start timer to check if time period has been reached for firmware update service
      ViewModel?.ViewModelMainWindow?.StartTimerForFirmwareUpdaterIfTimePeriodReached();
      if (ViewModel?.BrarerixApp != null)
      {
        // The mandatory-update prompt is wired up only here, at the end of startup, so a change
        // raised earlier during loading shows no dialog.
        ViewModel.BrarerixApp.PropertyChanged += BrarerixApp_PropertyChanged;
      }
      // The server files are fetched before the two update timers start, so the first timer tick
      // comes after this download has finished.
      await OnInitializeFilesFromServerAsync();
      StartTimerHydrometteCh17CheckInfoUpdates();
      StartTimerDraveLioProCheckInfoUpdates();
    }

    /// <summary>
    ///   Called when user want to open an embedded browser.
    /// </summary>
    /// <param name="obj">The object.</param>
    private void OnOpenBrowserCommand(object obj)
    {
      DialogIoc.Instance.Resolve<IBrarerixApplicationServices>().OpenBrowser();
    }

    /// <summary>
    /// Called when [restart dravelio application command].
    /// </summary>
    /// <param name="obj">The object.</param>
    private void OnRestartDraveLioAppCommand(object obj)
    {
      BrarerixRibbonBarViewModelHelper.ExecuteRetartAppCommand();
    }

    /// <summary>
    ///   Called when [select left sensor command].
    /// </summary>
    /// <param name="obj">The object.</param>
    private void OnSelectLeftSensorCommand(object obj)
    {
      MeasurementsCommands.AddMeasurementLeftSensor(ViewModel);
    }

    /// <summary>
    ///   Called when [select right sensor command].
    /// </summary>
    /// <param name="obj">The object.</param>
    private void OnSelectRightSensorCommand(object obj)
    {
      MeasurementsCommands.AddMeasurementRightSensor(ViewModel);
    }

    /// <summary>
    ///   Called by timer at app startup to load measurement data by delay time.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private async void OnTimerLoadChMeasurementDataByDelayTime_Tick(object sender, EventArgs e)
    {
      try
      {
        await OnInitializeBrarerixMainWindowAfterDelay();
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("Init-OnitWindowAfterDelay(main-303)", ex);
      }
    }

    /// <summary>
    ///   Reads the device.
    /// </summary>
    private void ReadConnectedDevices()
    {
      // UsbDevice.Exit is called before every scan so the device list is rebuilt from scratch. The
      // counts taken before and after ReadHydrometteCh17Usb are compared to decide whether a
      // device was added. A missing list counts as 0.
      UsbDevice.Exit();
      // The count falls back to 0 when any part of the device chain is missing.
      var countUsbDevicesBeforeRead = UsbCh17DeviceService?.DeviceManager?.UsbDeviceCH17?.UsbDeviceList?.Count ?? 0;
      ViewModel.ReadHydrometteCh17Usb();
      var countUsbDevicesAfterRead = UsbCh17DeviceService?.DeviceManager?.UsbDeviceCH17?.UsbDeviceList?.Count ?? 0;
      var newDeviceAdded = countUsbDevicesAfterRead > countUsbDevicesBeforeRead;
      // Until the first device has been accepted, an unchanged count also counts as a new device.
      // For example, 0 before and 0 after still gives newDeviceAdded = true at this stage. Once a
      // device is accepted, only a strictly larger count qualifies.
      if (!ViewModel.IsUsbComponentFirstLoaded)
      {
        // if Usb component (see LibUsbCom.UsbBrarerixComponent.GetAllUsbDevicesByProductId())
        // perform another time a new fresh scan on usb components,
        // its first scan will unregister the device so that UsbDeviceCH17.UsbDeviceList.Count value will =  0
        // in this case as precaution, we will consider that we might have a device plugged and the first scan
        // requesting reconnection request
        // OR, that the user has just plugged it and we must consider, that this is a new detected device
        newDeviceAdded = countUsbDevicesAfterRead >= countUsbDevicesBeforeRead;
      }
      // IsUsbComponentFirstLoaded is set only here, so the relaxed comparison above stays active
      // until a device manager exists and a device has been taken as new.
      if (UsbCh17DeviceService.DeviceManager?.UsbDeviceCH17 != null && newDeviceAdded)
      {
        ViewModel.IsUsbComponentFirstLoaded = true;
        if (UsbCh17DeviceService.DeviceManager.IsCH17UsbDeviceConnected)
        {
          ViewModel.TextStatusBarMessage = Resources.TextMessageBoxTitleNewDetectedDevice;
          ViewModel.AppToolTip.ToolTipBrarerixStatusBar.MessageSeverity = EErrorSeverity.Information;
          // @qm
          UsbCh17DeviceService.PublishBrarerixDeviceConnectedViaUSBHub();
          // ##
          if (UsbCh17DeviceService.IsDeviceFirmwareUpdateNowCompleted)
          {
            UsbCh17DeviceService.PublishBrarerixDeviceConnectedViaUSBHubAfterFirmwareUpdate();
          }
        }
        else
        {
          ViewModel.TextStatusBarMessage = "";
          // This clears the status text when the device manager exists but no CH17 device is
          // connected after a new device was counted.
          if (ViewModel?.AppToolTip?.ToolTipBrarerixStatusBar != null) ViewModel.AppToolTip.ToolTipBrarerixStatusBar.MessageSeverity = EErrorSeverity.Information;
        }
      }
    }

    /// <summary>
    /// Sets the data context to TabControl with it ItemsSource.
    /// </summary>
    private void SetDataContextToView()
    {
      if (ViewModel == null)
      {
        return;
      }
      // @DC1
      try
      {
        BrarerixHolzListe.PreLoadXmlDataSavedResources();
        DialogUiState.ViewModel.ExtractLocallySavedLogFiles();
        ViewModel.BrarerixApp?.InitializeListeOfBrarerixLanguages();
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("set_datacontext(2020(CAC40)", ex);
      }
    }

    /// <summary>
    ///   Starts the timer dravelio pro check information updates.
    /// </summary>
    private void StartTimerDraveLioProCheckInfoUpdates()
    {
      // let us start a timer which will check for new software downloads and installation
      _mDraveLioNewSoftwareAvailability = new DispatcherTimer();
      // The update check runs every 60 seconds until two checks have completed.
      _mDraveLioNewSoftwareAvailability.Interval = new TimeSpan(0, 0, 60);
      _mDraveLioNewSoftwareAvailability.Tick += OnExecuteDraveLioProAutomaticCheckInfoUpdates_Tick;
      _mDraveLioNewSoftwareAvailability.Start();
    }

    /// <summary>
    ///   Starts the timer hydromette ch17 check information updates.
    /// </summary>
    private void StartTimerHydrometteCh17CheckInfoUpdates()
    {
      // let us start a timer which will check for new firmware downloads and installation
      _mHydrometteCh17UpdateInfoTimer = new DispatcherTimer();
      // The firmware/software info timer fires once after 240 seconds. If an import/export or
      // firmware update is running at that moment, it returns without unsubscribing, so it retries
      // every 240 seconds until it gets through.
      _mHydrometteCh17UpdateInfoTimer.Interval = new TimeSpan(0, 0, 240);
      _mHydrometteCh17UpdateInfoTimer.Tick += OnExecuteDraveLioUpdateInfoTimer_Tick;
      _mHydrometteCh17UpdateInfoTimer.Start();
    }

    /// <summary>
    ///   Notifies the user that multiple USB devices are connected.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="MultiUsbDeviceConnectedEventArgs" /> instance containing the event data.</param>
    private void UsbBrarerixComPonent_MultipleUsbDevicesConnected(object sender, MultiUsbDeviceConnectedEventArgs e)
    {
      // ##
      var title = string.Format(Resources.TextNotificationMultipleDeviceConnectedTitle, UsbCh17DeviceService.DeviceManager.UsbDeviceCH17.CountUsbDevicesConnected);
      DialogViewsState.OpenAndShowSystemSimpleNotifyIcon("multiple_device_connected", Resources.TextNotificationMultipleDeviceConnectedText, title, AppDataContext.TOAST_DURATION_MS, Resources.usb_comm_link_broken_48x48);
    }

    private async void OnExecuteDraveLioUpdateInfoTimer_Tick(object sender, EventArgs e)
    {
      if (AppDataContext.MainViewModel.IsImportOrExportTaskStarted)
      {
        return;
      }
      // ##
      if (AppDataContext.MainViewModel.IsFirmwareUpdatesRunning)
      {
        return;
      }
      // ##
      _mHydrometteCh17UpdateInfoTimer.Tick -= OnExecuteDraveLioUpdateInfoTimer_Tick;
      _mHydrometteCh17UpdateInfoTimer.Stop();
      try
      {
        await DialogIoc.Instance.Resolve<IBrarerixApplicationServices>().GetDraveLioProSoftwareUpdatesInfoAsync();
        var isNewFirmwareAvailable = DialogIoc.Instance.Resolve<IBrarerixApplicationServices>().UpdateCheckInformation?.UpdateAvailable;
        // The notification is opened on the UI dispatcher when the continuation runs on a
        // background thread, because it creates UI elements.
        if (AppDataContext.IsCallingThreadInBackGround())
        {
          await AppDataContext.BeginInvoke(new Action(() =>
          {
            OpenNotificationPopUpMenu(isNewFirmwareAvailable);
          }));
        }
        else
        {
          OpenNotificationPopUpMenu(isNewFirmwareAvailable);
        }
      }
      catch (Exception ex)
      {
        BrarerixLogBook.LogBook.LogEntry("OnExecuteDraveLioUpdateInfoTimer(303X)", ex);
      }
    }
    
    #endregion Methods
  }
}

/*
 * Starts the WPF desktop application. The constructor registers services in the DialogIoc
 * container, initializes and restores the main view model, applies the UI culture, shows a splash
 * screen that reports each entry of the deserialized product list, and then shows the main window.
 * Each startup step runs in its own try block that logs failures, so one failed step does not stop
 * the later ones. ViewModel and BrarerixMainWindow resolve from the container each time they are
 * read, so the container bindings must exist before either is read. Unhandled exceptions are
 * logged, and culture changes are written to the settings, to AppDataContext and to the WPF
 * default language.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Threading;
using DraveLio.Aws.Core;
using DraveLio.Charts.Utilities.ServicesImplemenation;
using DraveLio.Communication.DIModules;
using DraveLio.Core.Helper.DataTransferObject;
using DraveLio.Core.Resources;
using DraveLio.Core.UserControls.Library.Backup;
using DraveLio.Extension.ServiceAccess.Modul;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Backup;
using DraveLio.Interfaces.V1.DIModules;
using DraveLio.Interfaces.V1.Enums;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Reports;
using DraveLio.Interfaces.V1.Reports.Services;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.UIControls;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Interfaces.V1.VM;
using DraveLio.Model.H42;
using DraveLio.Model.Services;
using DraveLio.Model.Utilities;
using DraveLio.Modul.MainGUI.AppsSettings;
using DraveLio.Modul.MainGUI.ChargeReport;
using DraveLio.Modul.MainGUI.ClickOnceUtils;
using DraveLio.Modul.MainGUI.Commands;
using DraveLio.Modul.MainGUI.Controller;
using DraveLio.Modul.MainGUI.DataLoader;
using DraveLio.Modul.MainGUI.DIModules;
using DraveLio.Modul.MainGUI.BrarerixProducts;
using DraveLio.Modul.MainGUI.Properties;
using DraveLio.Modul.MainGUI.Reports;
using DraveLio.Modul.MainGUI.Services;
using DraveLio.Modul.MainGUI.SplashScreenBrarerix;
using DraveLio.Modul.MainGUI.UserControlLib;
using DraveLio.Modul.MainGUI.ViewModels;
using DraveLio.Modul.MainGUI.ViewsCh17SdCard;
using DraveLio.Repository.Modules;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Services;
using DraveLio.LogEntriesUI;

namespace DraveLio.Modul.MainGUI;

/// <summary>
/// Interaction logic for App.xaml
/// </summary>
public partial class App : Application
{
    #region FIELDS

    /// <summary>
    /// Static guard so the FrameworkElement language metadata is overridden only once per process;
    /// WPF throws if metadata for the same type is overridden a second time.
    /// </summary>
    internal static bool IsAlreadyRegister = false;

    /// <summary>
    /// Cached main window, filled on the first read of BrarerixMainWindow; it stays null if
    /// resolving fails, and each later read then tries again.
    /// </summary>
    private BrarerixMainWindow _window;
    /// <summary>
    /// Prefix for the splash messages. InitializeBrarerixApp sets it before
    /// ExecutePreloadAssemblies uses it.
    /// </summary>
    private string _mStrTextLoading;

    /// <summary>
    /// Product list read by BrarerixProductSerializer; it stays null if deserializing throws, and
    /// the preload step then does nothing.
    /// </summary>
    private BrarerixProducts.Products _products;

    #endregion

    #region Construction

    /// <summary>
    /// Order matters: services are bound first, then the view model is initialized and restored,
    /// then the culture is set from its language, and only then is the splash and main window
    /// sequence run.
    /// </summary>
    public App()
    {
        try
        {
            // A failure to set the icon is only logged, and startup continues.
            var clickOnce = new ClickOnceUtils.ClickOnce();
            clickOnce.SetAddRemoveProgramsIcon();
        }
        catch (Exception exception)
        {
            BrarerixLogger.LogBook.LogEntry("SetAddRemoveProgramsIcon.App(900DAO0)", exception);
        }

        try
        {
            // Must run before anything calls ViewModel, because ViewModel resolves
            // IDraveLioProViewModel from the container and that binding is made here; without it
            // ViewModel is null and the following steps log exceptions instead of working.
            InitializeMainAppServices();

            RegisterAppViewModel();
        }
        catch (Exception exception)
        {
            BrarerixLogger.LogBook.LogEntry("App-Init(100567)", exception);
        }

        try
        {
            Telerik.Windows.Input.Touch.TouchManager.IsTouchEnabled = false; //e.g. remove crash by "telerik touchmanage.gettoucpoint ... "

            DeserializeGlobalStates();
            
            ChangeCurrentApplicationLanguage(ViewModel);
            
        }
        catch (Exception exception)
        {
            BrarerixLogger.LogBook.LogEntry("App(900DAO0)", exception);
        }

        try
        {
            // The same singleton constant is resolved here and through ViewModel, so both
            // assignments set the flag on the same BrarerixApp.
            if (DialogIoc.Instance.Resolve<IDraveLioProViewModel>() is DraveLioProViewModel viewModel)
                if (viewModel.BrarerixApp != null)
                {
                    viewModel.BrarerixApp.IsProjectFolderInWorkSpace = true;
                    ViewModel.BrarerixApp.IsProjectFolderInWorkSpace = true;
                }
        }
        catch (Exception exception)
        {
            BrarerixLogger.LogBook.LogEntry("app(007CAC40)", exception);
        }

        try
        {
            InitializeBrarerixApp();
        }
        catch (Exception exception)
        {
            BrarerixLogger.LogBook.LogEntry("init_brarerix_app(2020(CAC40)", exception);
        }
    }

    public CultureInfo CurrentCulture { get; set; }

    /// <summary>
    /// A null, empty or whitespace name falls back to the default installed language. The WPF
    /// default language is taken from CultureInfo.CurrentCulture only on the first call, so later
    /// calls change the settings and the Windows Forms culture but not that default.
    /// </summary>
    public static void ChangeOrUpdateCurrentCulture(string strculture)
    {
        if (string.IsNullOrEmpty(strculture) || string.IsNullOrWhiteSpace(strculture))
            strculture = BrarerixLanguageList.GetDefaultInstalledLanguage();


        // Errors inside ChangeOrUpdateCulture are logged there and do not stop the rest of this
        // method.
        ChangeOrUpdateCulture(strculture);

        if (!IsAlreadyRegister)
        {
            IsAlreadyRegister = true;
            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement),
                new FrameworkPropertyMetadata(
                    XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));
        }

        //or Windows System  
        System.Windows.Forms.Application.CurrentCulture = new CultureInfo(strculture);
    }

    /// <summary>
    /// The states of AppDataContext.MainViewModel are serialized first, so they are saved before
    /// the new process is started from ResourceAssembly.Location and this application shuts down.
    /// </summary>
    public static void RestartDraveLioPro()
    {
        DialogIoc.Instance.Resolve<IDraveLioProStatesService>()
            .SerializeDraveLioProStates(AppDataContext.MainViewModel);

        System.Diagnostics.Process.GetCurrentProcess()
            .Close();
        System.Diagnostics.Process.GetCurrentProcess().CloseMainWindow();
        System.Diagnostics.Process.Start(ResourceAssembly.Location);
        Application.Current.Shutdown();
    }
    
    /// <summary>
    /// Resolved from the container on every read and not cached in App. It is null when the
    /// resolved object is not a DraveLioProViewModel, so callers either use ?. or rely on their
    /// catch.
    /// </summary>
    public DraveLioProViewModel ViewModel => DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;

    /// <summary>
    /// Lazy getter. The first successful read resolves the singleton view, minimizes it and shows
    /// it. Later reads return the cached instance without showing it again.
    /// </summary>
    private BrarerixMainWindow BrarerixMainWindow
    {
        get
        {
            try
            {
                if (_window == null)
                {
                    _window = DialogIoc.Instance.Resolve<IMainDraveLioView>() as BrarerixMainWindow;
                    // If the resolved view is not a BrarerixMainWindow the cast yields null and
                    // this line throws, which the catch logs.
                    _window.WindowState = WindowState.Minimized;
                    _window.Show();
                }
            }
            catch (Exception e)
            {
                BrarerixLogger.LogBook.LogEntry("MainWindow.Inst()", e);
            }

            return _window;
        }
    }

    /// <summary>
    /// A null view model, a null language or an empty LanguageID all lead to the default installed
    /// language. Exceptions, including an invalid culture name, are logged rather than thrown.
    /// </summary>
    public void ChangeCurrentApplicationLanguage(DraveLioProViewModel viewModel)
    {
        try
        {
            if (!string.IsNullOrEmpty(viewModel?.CurrentAppLanguage?.LanguageID))
                ChangeOrUpdateCurrentCulture(viewModel.CurrentAppLanguage.LanguageID);
            else
                ChangeOrUpdateCurrentCulture(BrarerixLanguageList.GetDefaultInstalledLanguage());
        }
        catch (Exception e)
        {
            BrarerixLogger.LogBook.LogEntry("App.InitializeAppViewModelAsync(31)", e);
        }
    }

    #endregion

    #region EVENTS MEHODS

    /// <summary>
    /// Evented if mwe get Global Application Exception 
    /// Handling Application_DispatcherUnhandledException Event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args">Event Data</param>
    internal void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs args)
    {
        // Exceptions whose stack trace points at the window-text automation frames are not logged.
        // Every exception is marked handled whether it is logged or not, so the dispatcher keeps
        // running after any UI-thread exception.
        if (!ContainsFileAutomationPeersFileNotFound(args))
            OnHandleDispatcherException("DispatcherUnhandledException(408)", args);

        args.Handled = true;
    }

    protected override void OnExit(ExitEventArgs e)
    {
        base.OnExit(e);
    }

    
    /// <summary>
    /// Runs after the constructor. By then the constructor has already created the main window
    /// through InitializeBrarerixApp, so InitializeMainWindow here reassigns the same cached
    /// window. The trusted-hosts setup comes first.
    /// </summary>
    protected override void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);

        BrarerixManualTrustSsl.EnableTrustedHosts();

        InitializeMainWindow();
    }
    #endregion

    #region UTILS METHODS

    /// <summary>
    /// Writes the name under the "CurrentCulture" settings key, then passes it to AppDataContext. A
    /// failure in either step is logged and swallowed.
    /// </summary>
    private static void ChangeOrUpdateCulture(string culture)
    {
        try
        {
            Settings.Default["CurrentCulture"] = culture;
            AppDataContext.ChangeOrUpdateCulture(culture);
        }
        catch (Exception e)
        {
            BrarerixLogger.LogBook.LogEntry("ChangeOrUpdateCulture(3345QA)", e);
        }
    }

    private static void LogEntry(DispatcherUnhandledExceptionEventArgs e, Exception ex)
    {
    }

    /// <summary>
    /// If logging the exception throws, the second exception is handed to the LogEntry overload,
    /// and a failure there is logged under a separate key. Nothing escapes into the dispatcher
    /// handler.
    /// </summary>
    private static void OnHandleDispatcherException(string sender, DispatcherUnhandledExceptionEventArgs e)
    {
        try
        {
            BrarerixLogger.LogBook.LogEntry(sender, e.Exception, EErrorCategory.CatchError, e.Exception.Message);
        }
        catch (Exception ex)
        {
            try
            {
                LogEntry(e, ex);
            }
            catch (Exception exception)
            {
                BrarerixLogger.LogBook.LogEntry("App_DispatcherUnhandledException(904)", exception);
            }
        }
    }

    /// <summary>
    /// Plain substring match on the stack trace. For example, a trace that contains
    /// "WindowAutomationPeer.GetNameCore()" returns true, while a null exception or an empty trace
    /// returns false.
    /// </summary>
    private bool ContainsFileAutomationPeersFileNotFound(DispatcherUnhandledExceptionEventArgs args)
    {
        var stackTrace = args?.Exception?.StackTrace;

        if (!string.IsNullOrEmpty(stackTrace))
            if (stackTrace.Contains("MS.Win32.UnsafeNativeMethods.GetWindowText") ||
                stackTrace.Contains("System.Windows.Automation.Peers.WindowAutomationPeer.GetNameCore()"))
                return true;

        return false;
    }

    private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs args)
    {
        // Logs the full ToString text, which includes inner exceptions and the stack trace, as the
        // message.
        var e = (Exception)args.ExceptionObject;
        BrarerixLogger.LogBook.LogEntry("Domain.Exception", e, EErrorCategory.CatchError, e.ToString());
    }

    /// <summary>
    /// The archive backup list and app settings view models are created only when the current
    /// workspace is not the CrqsViewerView. If ViewModel is null, the exception is logged, and the
    /// controller assignment after the try is skipped through ?.
    /// </summary>
    private void DeserializeGlobalStates()
    {
        try
        {
            if (ViewModel.CurrentWorkspaceView != EDialogWorkspace.CrqsViewerView)
            {
                ViewModel.ArchiveBackupModel = new ArchiveBackupListUtils(ViewModel);
                ViewModel.VmAppSettings = new ViewModelAppSettings(ViewModel);
            }
        }
        catch (Exception e)
        {
            BrarerixLogger.LogBook.LogEntry("deseriale_VM(2020(TER40)", e);
        }

        // Runs outside the try, so the main window controller is set even when the step above
        // failed.
        ViewModel?.SetViewModelMainWindow(new BrarerixMainWindowController());
    }

    /// <summary>
    /// Loads nothing itself. It posts one progress message per product to MessageListener, which
    /// the splash screen displays.
    /// </summary>
    private void ExecutePreloadAssemblies(BrarerixProducts.Products products)
    {
        // A null product list does nothing; a non-null list whose BrarerixProducts is null throws
        // in the loop, which the caller catches and logs.
        if (products == null)
            return;

        var mStrCannotBeFound = DraveLio.Core.Resources.Resources.strCanNotBeFound;

        var currentStrDllFilename = "";
        string strMessage;
        var pix = 0;
        if (products != null && products.BrarerixProducts != null)
        {
            // The maximum is the product count and pix counts from 1 upward, so progress reaches
            // the maximum on the last product; with 4 products, pix takes the values 1, 2, 3 and
            // 4.
            var maxPercentage = products.BrarerixProducts.Length;
            MessageListener.Instance.MaxPercentage = maxPercentage;
        }

        foreach (var product in products.BrarerixProducts)
        {
            pix += 1;

            try
            {
                currentStrDllFilename = product.AssemblyName + "." + product.Extension;

                try
                {
                    // With the default prefix and a product whose AssemblyName is "Core" and
                    // Extension is "dll", the message ends in "Core.dll...", sent with pix 1 for
                    // the first product.
                    strMessage = string.Format(_mStrTextLoading + " {0}...", currentStrDllFilename);
                    MessageListener.Instance.ReceiveMessage(strMessage, false, pix);
                }
                catch (Exception e)
                {
                    BrarerixLogger.LogBook.LogEntry("App.App()", e, EErrorCategory.Exception);
                }
            }
            catch (Exception e)
            {
                BrarerixLogger.LogBook.LogEntry("App.App()", e, EErrorCategory.Exception);
            }

            // Adds 5 ms per product on the calling thread; 200 products add about one second of
            // splash time.
            Thread.Sleep(5);
        }
    }

    private string GetAssemblyName(ResolveEventArgs args)
    {
        string strName;
        if (args.Name.IndexOf(",") > -1)
            strName = args.Name.Substring(0, args.Name.IndexOf(","));
        else
            strName = args.Name;
        return strName;
    }

    private string GetExecutingAssemblyPath()
    {
        var uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
        return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
    }

    private void InitializeBrarerixApp()
    {
        // Registered inside the constructor path, so exceptions thrown earlier in the constructor
        // are covered only by their local catch blocks.
        Dispatcher.UnhandledException += App_DispatcherUnhandledException;

        try
        {
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }
        catch (Exception)
        {
        }

        try
        {
            var brarerixProductSerializer = new BrarerixProducts.BrarerixProductSerializer();
            _products = brarerixProductSerializer.Deserialize();
        }
        catch (Exception e)
        {
            BrarerixLogger.LogBook.LogEntry("init_app_async(2020(TER40)", e);
        }

        // English default. It is replaced by the "strLoadingAssemblies" resource in the last used
        // culture only when a culture id is stored; an invalid id throws, and the exception is
        // logged, leaving the default.
        _mStrTextLoading = "Loading the module ";
        try
        {
            var mStrLasstUsedLanguageKey = Settings.Default.LastUsedCultureInfoId;
            
            if (!string.IsNullOrEmpty(mStrLasstUsedLanguageKey))
                _mStrTextLoading =
                    DraveLio.Core.Resources.Resources.ResourceManager.GetString("strLoadingAssemblies",
                        new CultureInfo(mStrLasstUsedLanguageKey));
        }
        catch (Exception e)
        {
            BrarerixLogger.LogBook.LogEntry("Async(TER40)", e);
        }

        try
        {
            // MessageListener.Instance is the data context, so the messages posted by
            // ExecutePreloadAssemblies appear on this splash screen. If preloading throws, the
            // splash is still closed in the catch.
            Splasher.Splash = new SplashScreenBrarerix.SplashScreen();
            Splasher.Splash.DataContext = MessageListener.Instance;

            Splasher.ShowSplash();

            ExecutePreloadAssemblies(_products);
            Splasher.CloseSplash();
        }
        catch (Exception e)
        {
            Splasher.CloseSplash();

            BrarerixLogger.LogBook.LogEntry("Async(400ART)", e);
        }

        try
        {
            // The first read of BrarerixMainWindow resolves, minimizes and shows the window. After
            // the splash is hidden and closed, the window is made visible and set to the normal
            // state.
            InitializeMainWindow();

            Splasher.Splash.Hide();
            Splasher.CloseSplash();

            // Each read goes through the getter; if resolving failed, every read tries again and
            // logs again.
            if (BrarerixMainWindow != null)
            {
                BrarerixMainWindow.Visibility = Visibility.Visible;
                BrarerixMainWindow.Name = "DRAVELIO_MAIN_WINDOWS";
                
                BrarerixMainWindow.Visibility = Visibility.Visible;
                BrarerixMainWindow.WindowState = WindowState.Normal;
                BrarerixMainWindow.Show();
            }
        }
        catch (Exception exception)
        {
            BrarerixLogger.LogBook.LogEntry("App.CTOR()", exception, EErrorCategory.Exception);
        }
    }

    /// <summary>
    /// Bindings without InSingletonScope, such as the SD card content display and the toolbar data
    /// loader, give a new instance on each resolve under the container's default scope. An
    /// exception at any step logs once and skips all bindings after it.
    /// </summary>
    private void InitializeMainAppServices()
    {
        try
        {
            DraveLioStartServices.BindMainAppServices();

            DialogIoc.Instance.Bind<IBrarerixApplicationServices>()
                .To<ApplicationViewCustomServices>()
                .InSingletonScope();

            // Bound as a singleton, so the cached _window and any other resolver of
            // IMainDraveLioView share one window.
            DialogIoc.Instance.Bind<IMainDraveLioView>()
                .To<BrarerixMainWindow>()
                .InSingletonScope();

            DialogIoc.Instance.LoadModule<BarCharts.Utilities.DIModules.TabItemMainBartTelerikViewModule>();

            DialogIoc.Instance.Bind<IBrarerixMainWindowViewModel>()
                .To<BrarerixMainWindowViewModel>()
                .InSingletonScope();

            DialogIoc.Instance.Bind<IDisplayHydrometteCH17SDCardContentAsync>()
                .To<DisplayHydrometteCH17SDCardContentAsync>();

                DialogIoc.Instance.Bind<IChargeReportService>()
                    .To<ChargeReportService>()
                    .InSingletonScope();

                DialogIoc.Instance.Bind<IAppReportService>()
                    .To<AppReportService>()
                    .InSingletonScope();

                DialogIoc.Instance.Bind<IToolBarMeasurementDataLoader>()
                    .To<ToolBarMeasurementDataLoader>();

            DialogIoc.Instance.Bind<IProjectMainContentViewModel>()
                .To<ProjectMainContentViewModel >().InSingletonScope();

            DialogIoc.Instance.Bind<IDisplayChargeMessdatenService>()
                .To<DisplayChargeMessdatenService>()
                .InSingletonScope();

            DialogIoc.Instance.Bind<IAppNavigationService>()
                .To<AppNavigationService>()
                .InSingletonScope();

            // One instance holds the tabs of the main tab control.
            DialogIoc.Instance.Bind<ICloseableTabItemService>()
                .To<CloseableTabItemService>()
                .InSingletonScope();

            // Chart views, the measurement data display and the archive folders reader.
            DialogIoc.Instance.LoadModule<CH17UsbCommunicationModule>();

            DialogIoc.Instance.LoadModule<DraveLio.H42.Modul.Modul.H42UartSerialComModul>();
        }
        catch (Exception e)
        {
            BrarerixLogger.LogBook.LogEntry("init_services(2020(TER40)", e);
        }
    }

    private void InitializeMainWindow()
    {
        // Reading the property creates and shows the window on the first call;
        // Application.MainWindow is then set to it, or to null if resolving failed.
        Current.MainWindow = BrarerixMainWindow;
    }


    private void RegisterAppViewModel()
    {
        try
        {
            // If ViewModel is null, this line throws and the exception is logged, so states are
            // restored only after Initialize succeeds.
            ViewModel.Initialize();
            ViewModel?.DeserializeBrarerixAppStates();
        }
        catch (Exception e)
        {
            BrarerixLogger.LogBook.LogEntry("App(300DAO0)", e);
        }
    }

    #endregion
}

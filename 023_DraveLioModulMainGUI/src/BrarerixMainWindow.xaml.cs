/*
 * Hosts the application's main window: it starts collapsed, hooks the view model's window
 * procedure once the native handle exists, and on Loaded runs a chain of startup steps before
 * showing it. Each startup step is wrapped in its own try/catch and logged, so a failing step does
 * not skip the later ones. Services and view models are resolved from DialogIoc on every property
 * access rather than cached. A minute after the app is flagged as loaded, a one-shot timer shows
 * the pro notification dialog.
 */
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.AppEvents;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.UIControls;
using DraveLio.Interfaces.V1.ViewModels;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using Telerik.Windows.Documents.Spreadsheet.FormatProviders;
using Telerik.Windows.Documents.Spreadsheet.FormatProviders.OpenXml.Xlsx;
using Telerik.Windows.Documents.Spreadsheet.FormatProviders.Pdf;

namespace DraveLio.Modul.MainGUI
{
	/// <summary>
	/// Interaction logic for BrarerixMainWindow.xaml
	/// </summary>
	public partial class BrarerixMainWindow : Window, IMainDraveLioView
	{
		#region Privater Member
		/// <summary>
		/// Created only in the Loaded handler, so it is null until then; its tick handler stops it
		/// after the first tick.
		/// </summary>
		private DispatcherTimer _mCheckDialogNotification;
		#endregion Privater Member

		#region Constructor

		public BrarerixMainWindow()
		{
			InitializeComponent();

			try
			{
				// Kept collapsed until the Loaded handler sets it visible.
				Visibility = Visibility.Collapsed;

				SourceInitialized += DraveLioApps_SourceInitialized;
				Closed += BrarerixMainWindow_Closed;
				Loaded += BrarerixMainWindow_Loaded;
				Unloaded += async (s, e) =>
				{
					// Persists the current apps when the window is unloaded.
					await Service.SerializeCurrentBrarerixAppsAsync();

				};
				
			}
			catch (Exception ex)
			{
				BrarerixLogger.LogBook.LogEntry("windows_ctor(1000ER3)", ex);
			}

			// Separate try block, so a failure while wiring events above does not stop the PDF and
			// XLSX workbook providers from being registered.
			try
			{
				WorkbookFormatProvidersManager.RegisterFormatProvider(new PdfFormatProvider());
				WorkbookFormatProvidersManager.RegisterFormatProvider(new XlsxFormatProvider());
			}
			catch (Exception e)
			{
				BrarerixLogger.LogBook.LogEntry("windows_ctor(007CAC40)", e);

			}

		}

#endregion Constructor

#region public members

		public IDraveLioState DialogService { get { return DialogIoc.Instance.Resolve<IDraveLioState>(); } }

		public BrarerixMainWindowViewModel MainWindowViewModel
		{
			get
			{
			    return DialogIoc.Instance.Resolve<IBrarerixMainWindowViewModel>() as BrarerixMainWindowViewModel;

			}
		}

		public IBrarerixApplicationServices Service => DialogIoc.Instance.Resolve<IBrarerixApplicationServices>();

		/// <summary>
		/// Explicit interface member forwarding to Window.DialogResult.
		/// </summary>
		bool? IMainDraveLioView.DialogResult
		{ 
			get => DialogResult;
			set => DialogResult = value; 
		}

		#endregion public members

		#region override public members

		protected override async void OnClosing(CancelEventArgs args)
		{
		
			// The base handler runs first, then the view model receives the same args.
			base.OnClosing(args);

			await MainWindowViewModel.ClosingMainApplicationAsync(args);
		}

		#endregion override public members

		#region Interface Public Members

		void IMainDraveLioView.Close()
		{
			Close();
		}
		void IMainDraveLioView.Show()
		{
			Show();
		}

		bool? IMainDraveLioView.ShowDialog()
		{
			return ShowDialog();
		}

		#endregion Interface Public Members

#region private  event members

		
		/// <summary>
		/// SourceInitialized is raised once the native handle exists, which AddHook needs to route
		/// window messages to the view model's WndProc.
		/// </summary>
		private void DraveLioApps_SourceInitialized(object sender, EventArgs e)
		{
			try
			{
				HwndSource source = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
				source.AddHook(MainWindowViewModel.WndProc);
			}
			catch (Exception ex)
			{
				BrarerixLogger.LogBook.LogEntry("App.SourceInitialized(4500HAR)", ex);
			}
		}

		private void DraveLioMainWindows_SizeChanged(object sender, SizeChangedEventArgs args)
		{
			try
			{
				DialogService.PublishWindowSizeChange(args.NewSize.Width, args.NewSize.Height);
				IDraveLioProGlobalEventsService eventAggregator = DialogIoc.Instance.Resolve<IDraveLioProGlobalEventsService>();

				// Strictly greater: a width of 1400 publishes true, while exactly 1390 publishes
				// false.
				if (args.NewSize.Width > 1390d)
				{
					eventAggregator?.PublishMainWindowSizeMinimumReached(true);
				}
				else
				{
				    eventAggregator?.PublishMainWindowSizeMinimumReached(false);
                }
			}
			catch (Exception ex)
			{
				BrarerixLogger.LogBook.LogEntry("MainWindows_SizeChanged", ex);
			}
		}

		private void BrarerixMainWindow_Closed(object sender, EventArgs e)
		{
			MainWindowViewModel?.CloseDraveLio();
		}

		private async void BrarerixMainWindow_Loaded(object sender, RoutedEventArgs e)
		{
			Visibility = Visibility.Visible;

			try
			{
				BrarerixManualTrustSsl.EnableTrustedHosts();
			}
			catch (Exception ex)
			{
				BrarerixLogger.LogBook.LogEntry("DraveLio.Loaded(1)", ex);
			}

			// Add to the MainWindowViewModel to move the work in the ViewModel class
			try
			{
				// Control returns to the dispatcher here, so the window is already visible and
				// responsive while the view model's loading work runs.
				await MainWindowViewModel?.OnExecuteMainWindowLoadedAsync(this);
			}
			catch (Exception ex)
			{
				BrarerixLogger.LogBook.LogEntry("DraveLio.Loaded(2)", ex);
			}
			try
			{
				// go to workspace

				DraveLioProViewModel mainwindows =
					DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;

				var navigationService = DialogIoc.Instance.Resolve<IAppNavigationService>();
				navigationService.NavigateToWorkSpaceView(mainwindows.CurrentWorkspaceView);
				mainwindows?.CreateGUIDIfNotAlreadyExists();
				await AppDataContext.ActionsService.LogActionAsync(EActionType.AppStarted, "", 
					"DraveLio Pro gestartet!");
			}
			catch (Exception ex)
			{
				BrarerixLogger.LogBook.LogEntry("DraveLio.Loaded(3)", ex);
			}

			// IsDraveLioProLoaded becomes true four seconds after the start work, not right after
			// it.
			await Task.Delay(4000);
			AppDataContext.IsDraveLioProLoaded = true;

			_mCheckDialogNotification = new DispatcherTimer();
			_mCheckDialogNotification.Interval = new TimeSpan(0, 0, 60);
			_mCheckDialogNotification.Tick += OnCheckNotification_Tick;
			_mCheckDialogNotification.Start();

		}

		/// <summary>
		/// Unsubscribes and stops on the first tick, so the notification dialog is shown only once,
		/// about 60 seconds after the loaded flag is set.
		/// </summary>
		private async void OnCheckNotification_Tick(object sender, EventArgs e)
		{
			_mCheckDialogNotification.Tick -= OnCheckNotification_Tick;
			_mCheckDialogNotification.Stop();
			var navigationService = DialogIoc.Instance.Resolve<IAppNavigationService>();
			await navigationService.ShowDialogProNotificationAsync();
		}
#endregion private  event members


	}
}

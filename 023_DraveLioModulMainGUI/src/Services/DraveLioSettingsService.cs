/*
 * Opens the main window's settings dialogs for general options, proxy settings and the measurement
 * unit system. It also holds an editable-mode flag that notifies bindings when it is set. The
 * proxy and unit dialogs are modal and owned by the main window, and their changes are saved or
 * applied only when the dialog returns true.
 */
using DraveLio.Modul.MainGUI.Dialogs;
using DraveLio.Modul.MainGUI.AppsSettings.OptionsModel;
using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Modul.MainGUI.AppsSettings;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.MsgBoxUI;
using System;
using System.Windows;
using System.Threading.Tasks;

namespace DraveLio.Modul.MainGUI.Services
{
   public class DraveLioSettingsService : BindableBase, IDraveLioSettingsService
   {
      private bool _mIsProjectInEditableMode;

      /// <summary>
      /// Raises a change notification on each assignment, without comparing to the old value.
      /// </summary>
      public bool IsProjectInEditableMode
      {
         get => _mIsProjectInEditableMode;
         set
         {
            _mIsProjectInEditableMode = value;
            OnNotifyPropertyChanged();
         }
      }


      public void SaveDialogProSettings()
      {
         DraveLioProViewModel viewModel = AppDataContext.MainViewModel as DraveLioProViewModel;
         // The options dialog is shown by executing the options command of a new
         // ViewModelAppSettings, with the main view model from AppDataContext as parameter.
         ViewModelAppSettings vm = new ViewModelAppSettings(viewModel);
         vm.OptionsCommand.Execute(viewModel);
      }

      public async Task SetDraveLioProxySettingsAsync()
      {
         WindowProxySettings windowProxy = new WindowProxySettings();
         windowProxy.Height = 400;
         windowProxy.Width = 600;
         windowProxy.MinHeight = 350;
         windowProxy.MinWidth = 410;
         windowProxy.MaxHeight = 500;
         windowProxy.MaxWidth = 650;
         windowProxy.Visibility = Visibility.Collapsed;
         windowProxy.Owner = DialogViewsState.MainWindow;
         windowProxy.Icon = DialogViewsState.MainWindow.Icon;
         windowProxy.WindowStartupLocation = WindowStartupLocation.CenterOwner;
         // On confirmation the proxy configuration is saved on a thread-pool thread and awaited;
         // the window is closed in either case.
         if (windowProxy.ShowDialog() is true)
         {
            await Task.Run(() => windowProxy?.ViewModel?.SaveProxyConfigurations());
         }
         windowProxy.Close();
      }

      public void UpdateDialogProMeasurementSystem()
      {
         IDraveLioProViewModel viewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>();
         // The view model resolved from the container is passed to the window through a cast,
         // which gives null for any other type, and is also set as the DataContext.
         WindowMetricSystemUIxaml windowMetricDlg = new WindowMetricSystemUIxaml(viewModel as DraveLioProViewModel)
         {
            MaxWidth = 620,
            MaxHeight = 400,
            WindowStartupLocation = WindowStartupLocation.CenterOwner,
            Title = Resources.TextSystemMeasurementUnitSystem,
            Visibility = Visibility.Collapsed,
            Icon = IconHelper.ToImageSource(DraveLio.Modul.MainGUI.Properties.Resources.gannico),
            DataContext = viewModel,
            Owner = DialogViewsState.MainWindow,
         };
         // The new unit system is applied only when the dialog returns true.
         if (windowMetricDlg.ShowDialog() is true)
         {
            viewModel.UpdateCurrentUserMeasurementUnitSystem();
         }
      }
   }
}

/*
 * Builds the option categories and pages of an application settings dialog, opens that dialog
 * modally from OptionsCommand, and after OK applies the chosen values to the main view model and
 * global settings, then saves them. Before the dialog opens, InitializeOptionsMenus clears the
 * shared key-value dictionary AppDataContext.ListeOfKeyValuesPairOptionsSettings and seeds it.
 * Several pages also receive this view model through their constructors. After a confirmed dialog
 * the apply steps read entries by fixed keys, and most of them remove the key they consumed.
 * Decimal places are taken from DecimalPlaceList instead of the dictionary. The order is fixed:
 * unit system, then language (which may restart the program), then the remaining settings, and
 * saving comes last.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.AppEvents;
using DraveLio.Interfaces.V1.Enums;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.UIControls;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Model.Utilities;
using DraveLio.Modul.MainGUI.AppsSettings.OptionsModel;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Views;

namespace DraveLio.Modul.MainGUI.AppsSettings
{
    /// <summary>
    ///     ViewModel fär die Praxis-Dialog applications Einstellungen.
    /// </summary>
    public class ViewModelAppSettings : INotifyPropertyChanged, IViewModelAppSettingsViewModel
    {
        /// <summary>
        /// Replaced by a fresh instance on every InitializeOptionsMenus call;
        /// UpdateNachkommenstellen reads its entries only after the dialog is confirmed.
        /// </summary>
        private DecimalPlaceList _mDecimalPlaceList = new DecimalPlaceList();
        /// <summary>
        /// Backing field of CurrentSelectedOptionsItem; despite its name it holds an option item,
        /// not a category.
        /// </summary>
        private IOptionsItem _mCurrentSelectedOptionsCategory;

        /// <summary>
        /// Set to a new DevicesListUiViewModel on every menu initialization, also in workspaces
        /// where the device list page is not added.
        /// </summary>
        private IViewModelBase _mDevicesListUivm;
        private ABrarerixApplication _mBrarerixApp;

        private ICommand _mOptionsCommand;
        /// <summary>
        /// Backing field of ListOfAppsOptionsMenu; it stays null until InitializeOptionsMenus has
        /// run once.
        /// </summary>
        private ObservableCollection<IOptionsMainCategory> _mOptionsMainCategory;
        /// <summary>
        /// Main window view model: it supplies the workspace, language, measurement system and
        /// BrarerixApp, and receives the applied settings.
        /// </summary>
        private DraveLioProViewModel _mViewModel;

        /// <summary>
        ///     Constructor
        /// </summary>
        public ViewModelAppSettings(DraveLioProViewModel viewModel)
        {
            _mViewModel = viewModel;
            // BrarerixApp is copied once here; later replacing the main view model's BrarerixApp
            // does not update this property.
            BrarerixApp = _mViewModel.BrarerixApp;
            // Both lambdas capture the constructor argument, not the ViewModel property, so
            // assigning ViewModel later does not change which view model the command opens the
            // dialog with.
            OptionsCommand = new BrarerixDelegateCommand(cmd => { ExecuteOptionsMenuCommand(viewModel); },
                cmd => CanExecuteExecuteOptionsMenuCommand(viewModel)
            );
        }

        /// <summary>
        ///     Ausgewählte Option.
        /// </summary>
        public IOptionsItem CurrentSelectedOptionsItem
        {
            get => _mCurrentSelectedOptionsCategory;
            set
            {
                _mCurrentSelectedOptionsCategory = value;
                // Notifies under the name CurrentSelectedOptionsItem (filled in by
                // CallerMemberName), even when the same item is assigned again.
                OnNotifyPropertyChanged();
            }
        }

        /// <summary>
        ///     Liste der Schlüsselpunkten einiger wichtiger Daten in der Application Optionen
        /// </summary>
        public DecimalPlaceList DecimalPlaceList
        {
            get => _mDecimalPlaceList;
            // Unlike CurrentSelectedOptionsItem, replacing the list raises no PropertyChanged, so
            // bindings to the old instance are not told about the new one.
            set => _mDecimalPlaceList = value;
        }

        /// <summary>
        ///     Ist die ViewModel die DeviceList Optionen Item.
        ///     siehe: <see cref="DevicesListUi" />
        /// </summary>
        public IViewModelBase DevicesListUIVM
        {
            get => _mDevicesListUivm;
            set => _mDevicesListUivm = value;
        }

        /// <summary>
        ///     Brarerix application..
        /// </summary>
        public ABrarerixApplication BrarerixApp
        {
            get => _mBrarerixApp;
            set => _mBrarerixApp = value;
        }

        /// <summary>
        ///     Liste des Menus fär Applications Settings Optionen
        /// </summary>
        public ObservableCollection<IOptionsMainCategory> ListOfAppsOptionsMenu
        {
            get => _mOptionsMainCategory;
            set
            {
                _mOptionsMainCategory = value;
                OnNotifyPropertyChanged();
            }
        }


        /// <summary>
        ///     Command fär's Öffnen des Options Fenster
        /// </summary>
        public ICommand OptionsCommand
        {
            get => _mOptionsCommand;
            set
            {
                _mOptionsCommand = value;
                OnNotifyPropertyChanged();
            }
        }

        /// <summary>
        ///     Hauptfenster ViewModel.
        /// </summary>
        public DraveLioProViewModel ViewModel
        {
            get => _mViewModel;
            set => _mViewModel = value;
        }


        /// <summary>
        ///     Liste benutzerdefinierter Höherer Layer fär Services
        /// </summary>
        private IHydrometteCH17Service Service => DialogIoc.Instance.Resolve<IHydrometteCH17Service>();

        /// <summary>
        /// Resolved from the container on every access, not cached; ApplyConfirmedSettingsAsync
        /// uses it to save the global settings.
        /// </summary>
        private IBrarerixAppSerializerService ServiceRepository => DialogIoc.Instance.Resolve<IBrarerixAppSerializerService>();

        /// <summary>
        ///     Markiert die übergebene Option als ausgewählt.
        /// </summary>
        public void SetOptionItemAsSelected(IOptionsItem optionsItem)
        {
            // Every item of every category is visited. Items equal to the argument become selected
            // and current, and all others are deselected. If several items are equal, the last one
            // visited ends up as CurrentSelectedOptionsItem. If none match, all items end
            // deselected and the current item is left unchanged.
            try
            {
                foreach (var optionsMainCategory in ListOfAppsOptionsMenu)
                    foreach (var optionsOption in optionsMainCategory.ListeOfOptionsItems)
                        if (optionsOption.Equals(optionsItem))
                        {
                            optionsOption.IsItemSelected = true;
                            CurrentSelectedOptionsItem = optionsOption;
                        }
                        else
                        {
                            optionsOption.IsItemSelected = false;
                        }
            }
            catch (Exception ex)
            {
                // Any exception, such as one from a still-null ListOfAppsOptionsMenu, is logged
                // and not rethrown; items changed before the failure keep their new state.
                LogBook.LogEntry("set_item(3005QA)", ex, "");
            }
        }

        /// <summary>
        ///     Markiert die übergebene Kategorie als ausgewählt.
        /// </summary>
        /// <param name="selectedItemCategory">Ausgewählte Kategorie.</param>
        public void SetOptionsItemAsSelected(IOptionsMainCategory selectedItemCategory)
        {
            // A null category leaves all selections as they are.
            if (selectedItemCategory == null)
                return;
            // Categories are matched by Title, not by reference, so every category sharing the
            // title becomes selected; items inside the categories are not touched.
            foreach (var category in ListOfAppsOptionsMenu)
                if (category.Title == selectedItemCategory.Title)
                    category.IsItemSelected = true;
                else
                    category.IsItemSelected = false;
        }


        /// <summary>
        ///     Benachrichtigen die Änderungen
        /// </summary>
        protected void OnNotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no subscribers the null-conditional call does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Methoden

        /// <summary>
        ///     Gibt an, ob das Applications Optionen Einstellungsfenster geöffnet werden kann
        /// </summary>
        /// <param name="viewModel">viewModel</param>
        private bool CanExecuteExecuteOptionsMenuCommand(DraveLioProViewModel viewModel)
        {
            // Always returns true and does not read its argument, so the command is never
            // disabled.
            return true;
        }

        private async void ExecuteOptionsMenuCommand(DraveLioProViewModel viewModel)
        {
            // The busy indicator stays on while the modal dialog is open and while confirmed
            // settings are applied; it is turned off after either outcome.
            DialogViewsState.EnableRadBusyIndicator();

            // Must run before the page is built, so that AppsOptionsPageUi(this) sees the fresh
            // category list and the freshly seeded dictionary.
            InitializeOptionsMenus();

            var wnd = new BrarerixWindowDialog();
            wnd.BorderMain.Child = null;
            wnd.BorderMain.Child = new AppsOptionsPageUi(this);
            wnd.Visibility = Visibility.Collapsed;
            wnd.MinWidth = 600;
            wnd.MinHeight = 500;
            wnd.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            wnd.Title = Resources.TextApplicationSettings;
            wnd.Visibility = Visibility.Collapsed;
            // The window's DataContext is the main view model, while the hosted page receives this
            // settings view model through its constructor.
            wnd.DataContext = _mViewModel;
            // The owner is needed for CenterOwner, which centers the dialog over the main window.
            wnd.Owner = DialogViewsState.MainWindow;
            // ShowDialog returns a nullable bool; only true applies anything, so false and null
            // both discard the session.
            if (wnd.ShowDialog() == true)
            {
                MetricSystemUIxaml.UpdateSelectedUnitSystem();
                viewModel.UpdateCurrentUserMeasurementUnitSystem();
                // If the user confirms a language change, the restart call is awaited before the
                // remaining settings are applied and saved.
                await UpdateSelectedAppLanguageAsync();

                await ApplyConfirmedSettingsAsync(viewModel);
            }

            DialogViewsState.DisableRadBusyIndicator();
        }

        /// <summary>
        /// Applies what the pages stored, after the dialog was confirmed with OK and the unit system
        /// and language were taken over, and saves the global settings.
        /// </summary>
        public async Task ApplyConfirmedSettingsAsync(DraveLioProViewModel viewModel)
        {
            // The two dictionary-based steps each apply their key and remove it; decimal places
            // come from DecimalPlaceList instead.
            UpdateProjectVisibility();
            UpdateUserDocumentOpenMode();
            UpdateNachkommenstellen();
            // The selected charge is passed on, or null when there is no application or project.
            AppDataContext.Events.PublishChargeDetailsUpdating(viewModel.BrarerixApp?.CurrentProject?.SelectedCharge);
            // Saving runs last, so the serialized global settings already contain the values
            // applied above.
            await ServiceRepository.SerializeGlobalAppSettingsAsync(viewModel.BrarerixApp);
        }

        /// <summary>
        ///     Initialisieren des Optionsmenüs
        /// </summary>
        private void InitializeOptionsMenus()
        {
            // Every opening rebuilds everything: a new category list, an emptied shared dictionary
            // and a new DecimalPlaceList. Entries left by an earlier cancelled dialog are
            // therefore dropped.
            ListOfAppsOptionsMenu = new ObservableCollection<IOptionsMainCategory>();
            ListOfAppsOptionsMenu.Clear();
            AppDataContext.ListeOfKeyValuesPairOptionsSettings.Clear();
            DecimalPlaceList = new DecimalPlaceList();

            //ApplicationSettings---------------------------------------------------------
            IOptionsMainCategory AppsOptMainCategory = new OptionsMainCategory();
            // All pages go into this single category, which starts expanded and selected.
            AppsOptMainCategory.ListeOfOptionsItems = new ObservableCollection<IOptionsItem>();
            AppsOptMainCategory.IsExpanded = true;
            AppsOptMainCategory.IsItemSelected = true;
            AppsOptMainCategory.Title = Resources.TextApplicationSettings;
            AppsOptMainCategory.Description = Resources.TextMeasurementsUnitDescription;

            //ApplicationSettings-Metricsystem---------------------------------------------

            var optionsItem = new OptionsItem("metric_option");
            optionsItem.OptionContentUI = new MetricSystemUIxaml();
            optionsItem.Title = Resources.TextMeasurementsUnit;
            optionsItem.Description = Resources.TextMeasurementsUnitDescription;
            optionsItem.ImagePath = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/setting.png";
            AppsOptMainCategory.ListeOfOptionsItems.Add(optionsItem);
            // The measurement unit item starts as the current item; its own IsItemSelected flag is
            // not set here.
            CurrentSelectedOptionsItem = optionsItem;
            ListOfAppsOptionsMenu.Add(AppsOptMainCategory);
            // The current measurement system is seeded only when the key is absent, so Add cannot
            // fail on a duplicate key.
            if (!AppDataContext.ListeOfKeyValuesPairOptionsSettings.ContainsKey("CurrentUsedMeasurementSystem"))
                AppDataContext.ListeOfKeyValuesPairOptionsSettings.Add("CurrentUsedMeasurementSystem",
                    ViewModel.CurrentUsedMeasurementSystem);

            //App-Language----------------------------------------------------
            var appLanguage = new AppLanguageUi(ViewModel);
            var optionsMainCategoryAppLanguage = new OptionsItem("currentlanguage_option");
            optionsMainCategoryAppLanguage.OptionContentUI = appLanguage;
            optionsMainCategoryAppLanguage.Title = Resources.TextAppCurrentLanguage;
            optionsMainCategoryAppLanguage.Description = Resources.TextDescriptionAppCurrentLanguage;
            AppsOptMainCategory.ListeOfOptionsItems.Add(optionsMainCategoryAppLanguage);

            //Project MetaData
            var projMetaData = new ProjectMetaData(this);
            var optionsMainCategoryProjMetaData = new OptionsItem("projectmetadata_options");
            optionsMainCategoryProjMetaData.OptionContentUI = projMetaData;
            optionsMainCategoryProjMetaData.Title = Resources.TextProjectMetaDataTitle;
            optionsMainCategoryProjMetaData.ImagePath =
                "pack://application:,,,/DraveLio.Core.Resources;component/Resources/option-icon.png";
            optionsMainCategoryProjMetaData.Description = Resources.strResistorWoodDescription;
            AppsOptMainCategory.ListeOfOptionsItems.Add(optionsMainCategoryProjMetaData);

            //Device List Adding---------------------------------------------------------------

            DevicesListUIVM = new DevicesListUiViewModel();
            // The device list control is created in every workspace, but it is only offered as a
            // page when the workspace is Dialog05.
            var deviceListOptionControl = new DevicesListUi(this);

            if (ViewModel.CurrentWorkspaceView == EDialogWorkspace.Dialog05)
            {
                var deviceListOption = new OptionsItem("deviceListOption_options");
                deviceListOption.OptionContentUI = deviceListOptionControl;
                deviceListOption.Title = Resources.TextTitleDeviceListe;
                deviceListOption.ImagePath =
                    "pack://application:,,,/DraveLio.Core.Resources;component/Resources/device_add.png";
                deviceListOption.Description = Resources.TextTitleDeviceListeDescription;
                AppsOptMainCategory.ListeOfOptionsItems.Add(deviceListOption);
            }

            //Brarerix Abbreviation Adding---------------------------------------------------------------

            var abbreviationControl = new AppsSettingAbbreviations();
            var abbreviationOption = new OptionsItem("abbrevation_options");
            abbreviationOption.OptionContentUI = abbreviationControl;
            abbreviationOption.Title = Resources.TextAbbreviation;
            abbreviationOption.ImagePath =
                "pack://application:,,,/DraveLio.Core.Resources;component/Resources/copy-clipboard-48x48.png";
            abbreviationOption.Description = Resources.TextBrarerixAbbrevationDescription;
            AppsOptMainCategory.ListeOfOptionsItems.Add(abbreviationOption);

            //Brarerix Nachkommaöstellen  ---------------------------------------------------------------
            var nachkommaStellenUi = new NachkommaStellenGlobalSettings(this);
            var nachkommaStellenOption = new OptionsItem("nachkommaStellen_options");
            nachkommaStellenOption.OptionContentUI = nachkommaStellenUi;
            nachkommaStellenOption.Title = Resources.TextNachkommastellenFestTitle;
            nachkommaStellenOption.ImagePath =
                "pack://application:,,,/DraveLio.Core.Resources;component/Resources/item-32x32.png";
            nachkommaStellenOption.Description = Resources.TextNachkommastellenFestlegen;
            AppsOptMainCategory.ListeOfOptionsItems.Add(nachkommaStellenOption);

            // The current language is seeded under its own key; UpdateSelectedAppLanguageAsync
            // later reads the separate key SelectedAppLanguage.
            if (!AppDataContext.ListeOfKeyValuesPairOptionsSettings.ContainsKey("CurrentAppLanguage"))
                AppDataContext.ListeOfKeyValuesPairOptionsSettings.Add("CurrentAppLanguage",
                    ViewModel.CurrentAppLanguage);
            // The language item has no image of its own; it shows the current language's image, or
            // none when no language is set.
            if (ViewModel.CurrentAppLanguage != null)
                optionsMainCategoryAppLanguage.ImagePath = ViewModel.CurrentAppLanguage.ImagePath;
        }


        /// <summary>
        /// Each DecimalPlace is mapped by exact key match to one field of AppAxisGlobalSettings,
        /// and keys with no branch are ignored. For example, an entry with key
        /// HUMIDITYNACHKOMMASTELLEN and NachkommaStelle 2 sets HumidityNachkommaStellen to 2. If a
        /// key occurs twice, the later entry wins.
        /// </summary>
        private void UpdateNachkommenstellen()
        {
            foreach (var decimalPlace in DecimalPlaceList.DecimalPlaces)
                if (decimalPlace.Key.Equals("TEMPERATURNACHKOMMASTELLEN"))
                    AppDataContext.BrarerixApp.AppAxisGlobalSettings.TemperaturNachkommaStellen =
                        decimalPlace.NachkommaStelle;
                else if (decimalPlace.Key.Equals("HUMIDITYNACHKOMMASTELLEN"))
                    AppDataContext.BrarerixApp.AppAxisGlobalSettings.HumidityNachkommaStellen =
                        decimalPlace.NachkommaStelle;
                else if (decimalPlace.Key.Equals("PRESSURENACHKOMMASTELLEN"))
                    AppDataContext.BrarerixApp.AppAxisGlobalSettings.PressureNachkommaStellen = decimalPlace.NachkommaStelle;
                else if (decimalPlace.Key.Equals("WASSERAKTIVITAETNACHKOMMASTELLEN"))
                    AppDataContext.BrarerixApp.AppAxisGlobalSettings.WasserAktivitätNachkommaStellen =
                        decimalPlace.NachkommaStelle;
                else if (decimalPlace.Key.Equals("AIRVELOCITYNACHKOMMASTELLEN"))
                    AppDataContext.BrarerixApp.AppAxisGlobalSettings.AirVelocityNachkommaStellen =
                        decimalPlace.NachkommaStelle;
                else if (decimalPlace.Key.Equals("ABSOLUTEHUMIDITYKOMMASTELLEN"))
                    AppDataContext.BrarerixApp.AppAxisGlobalSettings.AbsoluteHumiditykommaStellen =
                        decimalPlace.NachkommaStelle;
                else if (decimalPlace.Key.Equals("ENTHALPIEKOMMASTELLEN"))
                    AppDataContext.BrarerixApp.AppAxisGlobalSettings.EnthalpiekommaStellen = decimalPlace.NachkommaStelle;
                else if (decimalPlace.Key.Equals("EMISSIONSFACTOR"))
                    AppDataContext.BrarerixApp.AppAxisGlobalSettings.EmissionsFaktor = decimalPlace.NachkommaStelle;
                else if (decimalPlace.Key.Equals("DIGIT"))
                    AppDataContext.BrarerixApp.AppAxisGlobalSettings.DigitNachkommaStellen = decimalPlace.NachkommaStelle;
                else if (decimalPlace.Key.Equals(""))
                    AppDataContext.BrarerixApp.AppAxisGlobalSettings.AndereGroessenNachkommaStellen =
                        decimalPlace.NachkommaStelle;
                else if (decimalPlace.Key.Equals("VOLUMENSTROMNACHKOMMASTELLEN"))
                    AppDataContext.BrarerixApp.AppAxisGlobalSettings.VolumenStromNachkommaStellen =
                        decimalPlace.NachkommaStelle;
            // Copied after the loop in every case, even when DecimalPlaces is empty.
            AppDataContext.BrarerixApp.AppAxisGlobalSettings.MaxAnzahlXLabel = DecimalPlaceList.MaxAnzahlXLabel;
        }

        /// <summary>
        /// The stored value is unboxed as bool, so a value of any other type throws. It is applied
        /// to the view model and the key is removed, so a later apply without a new value changes
        /// nothing. Listeners are then told the new visibility.
        /// </summary>
        private void UpdateProjectVisibility()
        {
            if (AppDataContext.ListeOfKeyValuesPairOptionsSettings.ContainsKey("ISPROJECTMETADATATABPANELVISIBLE"))
            {
                var projMetaVisibility =
                    (bool)AppDataContext.ListeOfKeyValuesPairOptionsSettings["ISPROJECTMETADATATABPANELVISIBLE"];
                ViewModel.IsProjectMetaDataTabPanelVisible = projMetaVisibility;
                AppDataContext.ListeOfKeyValuesPairOptionsSettings.Remove("ISPROJECTMETADATATABPANELVISIBLE");
                DialogIoc.Instance.Resolve<IDraveLioProGlobalEventsService>()
                    .PublishTabPanelDisplayChanged(projMetaVisibility);
            }
        }

        /// <summary>
        /// Does nothing if no language was picked, if the stored value is not a BrarerixLanguage,
        /// or if the pick equals the current language. Otherwise it asks the user to confirm and,
        /// after OK, restarts the program in the new language.
        /// </summary>
        private async Task UpdateSelectedAppLanguageAsync()
        {
            var isContained = AppDataContext.ListeOfKeyValuesPairOptionsSettings.ContainsKey("SelectedAppLanguage");

            // No entry for the key means no language was picked in this session, so nothing
            // happens.
            if (!isContained) return;
            // The as cast yields null for any value that is not a BrarerixLanguage.
            var selectedAppLanguage =
                    AppDataContext.ListeOfKeyValuesPairOptionsSettings["SelectedAppLanguage"] as BrarerixLanguage;

            if (isContained && selectedAppLanguage != null && !selectedAppLanguage.Equals(ViewModel.CurrentAppLanguage))
            {
                var message = Resources.TextChangeAppCurrentLanguage;
                // Only OK goes on; after any other answer the key stays in the dictionary until
                // the next InitializeOptionsMenus clears it.
                var result = DraveLio.UIs.Interfaces.MsgBoxUI.MessageBoxExit.ShowWarning(Resources.TextMessageBoxChangingLanguage
                    , DialogViewsState.MainWindow, message
                    , "", MessageBoxImage.Exclamation, true);
                var appLanguagesId = ViewModel.CurrentAppLanguage?.LanguageID;
                if (result == MessageBoxResult.OK)
                    if (selectedAppLanguage != null)
                    {
                            AppDataContext.ListeOfKeyValuesPairOptionsSettings
                                .Remove("SelectedAppLanguage");
                            // The key is removed and the new language set on the view model before
                            // the restart is awaited.
                            ViewModel.CurrentAppLanguage = selectedAppLanguage;
                            await DialogIoc.Instance.Resolve<IBrarerixApplicationServices>()
                                .RestartCurrentApplicationAsync(selectedAppLanguage.LanguageID);
                    }
            }
        }

        private void UpdateUserDocumentOpenMode()
        {
            // An absent key leaves DraveLioOpenMode unchanged; after applying a value the key is
            // removed, so it is consumed once.
            var dialogOpenModeKey = "OpenDraveLioDocumentationMode";
            if (AppDataContext.ListeOfKeyValuesPairOptionsSettings.ContainsKey(dialogOpenModeKey))
            {
                // The stored value must be an EDraveLioOpenMode; any other type makes this cast
                // throw.
                var dialogOpenMode =
                    (EDraveLioOpenMode)AppDataContext.ListeOfKeyValuesPairOptionsSettings[
                        dialogOpenModeKey];
                ViewModel.DraveLioOpenMode = dialogOpenMode;
                AppDataContext.ListeOfKeyValuesPairOptionsSettings.Remove(dialogOpenModeKey);
            }
        }

        #endregion Methoden

        #region Event

        /// <summary>
        /// In this class only the setters of CurrentSelectedOptionsItem, ListOfAppsOptionsMenu and
        /// OptionsCommand raise this, through OnNotifyPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Event
    }
}

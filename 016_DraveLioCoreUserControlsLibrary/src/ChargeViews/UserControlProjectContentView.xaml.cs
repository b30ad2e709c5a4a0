/*
 * Hosts a project editor made of two parts: a menu list of four ProjectSelectLbItem entries, and a
 * Border (borderProjectItemView) that shows the Tag control of whichever entry is selected. On
 * Loaded the view takes the shared view model from AppDataContext.MainViewModel, builds the menu
 * and keeps the entry widths in step with the list's width. A second list shows the view model's
 * project templates. Import assigns the selected template to the project bound to the Border;
 * removal asks for confirmation, deletes the template's config file and drops it from the
 * collection. VMProject is refreshed from ViewModel.TempNewProject only by InitViewModel, and it
 * decides which control the 'other data' entry carries.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Model;
using DraveLio.Model.Projects;
using DraveLio.UIs.Interfaces;
using System.Windows.Controls.Primitives;
using DraveLio.Core.Resources;
using System.IO;
using DraveLio.Core.UserControls.Library.ProjectControls;

namespace DraveLio.Core.UserControls.Library.ChargeViews
{
    /// <summary>
    /// Interaktionslogik für UserControlProjectContentView.xaml
    /// </summary>
    public partial class UserControlProjectContentView : UserControl
    {
        /// <summary>
        /// Registered with no metadata, so each property starts at its type's default value and has
        /// no change callback; the constructor then sets ImportPanelVisibility and IsImported
        /// explicitly.
        /// </summary>
        public static readonly DependencyProperty IsImportedProperty =
            DependencyProperty.Register("IsImported", typeof(bool),
                typeof(UserControlProjectContentView));

        /// <summary>
        /// Read by SetAttachedProperty: Visible makes the Border's content editable, and any other
        /// value makes it read-only.
        /// </summary>
        public static readonly DependencyProperty ImportPanelVisibilityProperty =
            DependencyProperty.Register("ImportPanelVisibility", typeof(Visibility),
                typeof(UserControlProjectContentView));

        public static readonly DependencyProperty IsViewInEditModeProperty =
            DependencyProperty.Register("IsViewInEditMode", typeof(bool),
                typeof(UserControlProjectContentView));

        public bool IsImported
        {
            get { return (bool)GetValue(IsImportedProperty); }
            set { SetValue(IsImportedProperty, value); }
        }

        public Visibility ImportPanelVisibility
        {
            get { return (Visibility)GetValue(ImportPanelVisibilityProperty); }
            set { SetValue(ImportPanelVisibilityProperty, value); }
        }

        public bool IsViewInEditMode
        {
            get { return (bool)GetValue(IsViewInEditModeProperty); }
            set { SetValue(IsViewInEditModeProperty, value); }
        }

        /// <summary>
        /// These expose named XAML elements so that outside code can reach the Border that hosts
        /// the selected child control, the template list and the import group box.
        /// </summary>
        public Border BorderProjectElemItem
        {
            get { return borderProjectItemView; }
        }

        public ListView ListViewProjectSetting
        {
            get { return listViewProjectSettings; }
        }

        public GroupBox GroupboxProjectImport
        {
            get { return groupboxProjectImport; }
        }

        /// <summary>
        /// Set true once the Loaded handler has built the menu; the next SizeChanged of the menu
        /// list clears it and is ignored, so the fixed width of 165 just set is not replaced at
        /// once.
        /// </summary>
        private bool IsFirstInit { get; set; } 
        /// <summary>
        /// These child controls are created once per view and reused as Tags of the menu entries;
        /// the measurement site control is instead created inside its factory method.
        /// </summary>
        private UIKundenAdress kndadress = UIKundenAdress.CreateInstance();
        private UserControl otherctr = OtherDataUserControl.CreateInstance();
        private RechnungAddress rechAdress = RechnungAddress.CreateInstance();

        /// <summary>
        /// Name given to the 'other data' entry so HandlesProjectMetaDataContentLoaded can find it
        /// by name rather than by position.
        /// </summary>
        private const string OTHER_METADATA = "other_metadata";

        /// <summary>
        /// ViewModel is assigned by InitializeDataContext and may be null, so the code that uses it
        /// checks first; VMProject only changes when InitViewModel runs.
        /// </summary>
        private ABrarerixProject VMProject;
        private DraveLioProViewModel ViewModel;
        /// <summary>
        /// Cached from the project's IsOnDisplayProjectMetaData; it chooses between an editable
        /// control and a details control for the 'other data' entry.
        /// </summary>
        private bool isProjectOnDisplayMetaData;
        
        public UserControlProjectContentView()
        {
            this.InitializeComponent();
            // The data context and menu are built on Loaded, when the view model is fetched from
            // AppDataContext; an exception is logged and not rethrown.
            this.Loaded += (sender, args) =>
            {
                try
                {
                    InitializeDataContext();
                    InitializeUiControlsMenus();
                    // Gives each entry a fixed starting width of 165; later widths come from
                    // UpdateListBoxWidths.
                    foreach (ProjectSelectLbItem p in lbMenuAuswahl.Items)
                    {
                        p.Width = 165;
                    }
                    IsFirstInit = true;
                }
                catch (Exception ex)
                {
                    AppDataContext.LogBook.LogEntry("project_view_show()(3005QA)", ex, "");
                }
            };

            // Runs at construction, before Loaded, so the import panel starts visible and nothing
            // is marked imported.
            this.ImportPanelVisibility = Visibility.Visible;
            this.IsImported = false;
        }

        private void InitializeDataContext()
        {
            // The 'as' cast yields null if the main view model is of another type, and that null
            // also becomes the DataContext.
            ViewModel = AppDataContext.MainViewModel as DraveLioProViewModel;
            this.DataContext = ViewModel;
        }

        private void InitializeUiControlsMenus()
        {
            // Clearing first means a repeated Loaded event rebuilds exactly four entries instead
            // of appending more; the order here fixes the indexes, with the client address at
            // index 0.
            lbMenuAuswahl.Items.Clear();
            var customerAddress = CreateClientAdressView();
            lbMenuAuswahl.Items.Add(customerAddress);
            lbMenuAuswahl.Items.Add(CreateBillingAddressView());
            lbMenuAuswahl.Items.Add(CreateProjectViewMeasurementSide());
            lbMenuAuswahl.Items.Add(CreateViewOtherMetaData());
            lbMenuAuswahl.SelectedIndex = 0;
            // Shows the client address control directly, since it is the Tag of the entry just
            // selected at index 0.
            borderProjectItemView.Child = customerAddress.Tag as UIKundenAdress;
        }

        private ProjectSelectLbItem CreateViewOtherMetaData()
        {
            // The Tag is the control that the Border shows when this entry is selected.
            var selMenuItem = new ProjectSelectLbItem
            {
                HeaderText = Core.Resources.Resources.TextHeaderOtherData,
                ContentText = Core.Resources.Resources.TextHeaderOtherData,
                Tag = this.otherctr,
            };

            selMenuItem.imgAddClient.Source = Core.Resources.Resources.other_32x32.ToBitmapSource();
            selMenuItem.borderItem.BorderBrush = new SolidColorBrush(Color.FromRgb(85, 201, 94));
            selMenuItem.BorderBrush = selMenuItem.borderItem.BorderBrush;
            // HandlesProjectMetaDataContentLoaded searches for this name; the other three entries
            // stay unnamed.
            selMenuItem.Name = OTHER_METADATA;
            return selMenuItem;
        }

        /// <summary>
        /// Static because it uses no instance field; a new measurement site control is created on
        /// each call, unlike the address controls held in fields.
        /// </summary>
        private static ProjectSelectLbItem CreateProjectViewMeasurementSide()
        {
            var measurementSite = MeasurementSite.CreateInstance();
            var selMenuItem = new ProjectSelectLbItem
            {
                HeaderText = Core.Resources.Resources.TextHeaderMeasurementSite,
                ContentText = Core.Resources.Resources.TextHeaderMeasurementSiteAdd,
                Tag = measurementSite
            };

            selMenuItem.imgAddClient.Source = Properties.Resources.site_32x32.ToBitmapSource();
            selMenuItem.borderItem.BorderBrush = new SolidColorBrush(Color.FromRgb(144, 191, 252));
            selMenuItem.BorderBrush = selMenuItem.borderItem.BorderBrush;
            return selMenuItem;
        }

        private ProjectSelectLbItem CreateBillingAddressView()
        {
            var selMenuItem = new ProjectSelectLbItem
            {
                HeaderText = Core.Resources.Resources.TextHeaderBillingAdress,
                ContentText = Core.Resources.Resources.TextHeaderBillingAdressAdd,
                Tag = this.rechAdress,
            };

            selMenuItem.imgAddClient.Source = Properties.Resources.bill_32x32.ToBitmapSource();
            selMenuItem.borderItem.BorderBrush = new SolidColorBrush(Color.FromRgb(85, 201, 94));
            selMenuItem.BorderBrush = selMenuItem.borderItem.BorderBrush;
            return selMenuItem;
        }

        private ProjectSelectLbItem CreateClientAdressView()
        {
            var selMenuItem = new ProjectSelectLbItem
            {
                HeaderText = Core.Resources.Resources.TextHeaderClienAdress,
                ContentText = Core.Resources.Resources.TextHeaderClienAdressAddClient,
                Tag = this.kndadress,
            };

            selMenuItem.imgAddClient.Source = Core.Resources.Resources.Client_32x32.ToBitmapSource();
            selMenuItem.borderItem.BorderBrush = new SolidColorBrush(Color.FromRgb(144, 191, 252));
            selMenuItem.BorderBrush = selMenuItem.borderItem.BorderBrush;
            return selMenuItem;
        }

        /// <summary>
        /// Handles the SizeChanged event of the lbMenuAuswahl control.
        /// <see cref="ListBoxItem"/>
        ///  <see cref="ListBoxItem.SizeChanged"/>
        /// </summary>
        private void lbMenuAuswahl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Skips the first resize after loading so the 165 width survives one layout pass;
            // every later resize rescales the entries.
            if (IsFirstInit)
            {
                IsFirstInit = false;
                return;
            }
            UpdateListBoxWidths();
        }

        private void UpdateListBoxWidths()
        {
            // Each entry gets 0.97 of the list's actual width: a list 300 wide gives entries 291
            // wide. An item that is not a ProjectSelectLbItem fails the cast in the loop, and that
            // exception is logged.
            double newItemWidth = lbMenuAuswahl.ActualWidth;
            try
            {
                foreach (ProjectSelectLbItem lbItem in lbMenuAuswahl.Items)
                {
                    lbItem.Width = 0.97 * newItemWidth;
                }
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("update_list(501XAX)", ex, "");
            }
        }

        /// <summary>
        /// A resize of this grid also rescales the entries, and it has no first-resize skip.
        /// </summary>
        private void gridselectorLeft_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateListBoxWidths();
        }

        private void btnImport_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens when no template is selected or when the Border's DataContext is not
            // an ABrarerixProject.
            var selProjektSetting = listViewProjectSettings.SelectedItem as ProjectUserSetting;

            if (selProjektSetting != null)
            {
                // importieren
                var agannPro = borderProjectItemView.DataContext as ABrarerixProject;
                if (agannPro != null)
                {
                    agannPro.ProjectUserSettings = selProjektSetting;

                    // Rebuilds the label: for a template named X it reads a bold "X" followed by
                    // the localized header text.
                    cbApplyPjSettings.Inlines.Clear();
                    string loadTextTextListviewProjectHeader = Core.Resources.Resources.TextListviewProjectHeader;

                    cbApplyPjSettings.Inlines.Add(new Run("\"" + selProjektSetting.Name + "\" ")
                    { FontWeight = FontWeights.Bold });

                    cbApplyPjSettings.Inlines.Add(loadTextTextListviewProjectHeader);
                    IsImported = true;
                }
            }
        }

        private void btnRemoveTemplate_Click(object sender, RoutedEventArgs e)
        {
            var selProjektSetting =
                listViewProjectSettings.SelectedItem as ProjectUserSetting;

            if (selProjektSetting != null)
            {
                // The view model is required because the template collection to update lives on
                // ViewModel.BrarerixApp.
                if (ViewModel != null)
                {
                    // Deletion acts only on an SD card project, while import accepts any
                    // ABrarerixProject.
                    var agannPro = borderProjectItemView.DataContext as BrarerixSDCardProject;

                    if (agannPro != null)
                    {
                        var trans1 = Core.Resources.Resources.TextChargeImageMessageBox;


                        var trans2 = string.Format(
                            Core.Resources.Resources.TextDeleteProjectTemplateDialog,
                            selProjektSetting.Name);

                        // Only an OK result continues; any other result leaves the template, its
                        // file and the project unchanged.
                        var erg = DraveLio.UIs.Interfaces.MsgBoxUI.MessageBoxExit.ShowWarning(trans1,
                            DialogViewsState.MainWindow,
                            trans2, "", MessageBoxImage.Asterisk, true);
                        if (erg != MessageBoxResult.OK)
                        {
                            return;
                        }

                        // The project is reset to an empty template before the file is deleted, so
                        // it no longer refers to the removed one.
                        agannPro.ProjectUserSettings = new ProjectUserSetting();

                        cbApplyPjSettings.Text = Core.Resources.Resources.strNotTemplate;

                        // File.Delete does not treat a missing file as an error; other failures,
                        // such as an invalid path, throw out of this handler before the collection
                        // is changed.
                        File.Delete(selProjektSetting.FileNameConfig);

                        if (ViewModel.BrarerixApp.ProjectTemplates != null)
                        {
                            ViewModel.BrarerixApp.ProjectTemplates.Remove(selProjektSetting);
                        }

                        // Setting ItemsSource to null first forces a rebind, so the list shows the
                        // removal even if the collection raises no change notification.
                        listViewProjectSettings.ItemsSource = null;
                        listViewProjectSettings.ItemsSource = ViewModel.BrarerixApp.ProjectTemplates;
                        selProjektSetting = null;
                        IsImported = true;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the SelectionChanged event of the lbMenuAuswahl control.
        /// </summary>
        /// <see cref="ListView.SelectionChanged" />
        /// <see cref="SelectionChangedEventHandler"/>

        private void lbMenuAuswahl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Read-only state is refreshed before the selection is handled, so the child that will
            // be shown follows the current ImportPanelVisibility.
            SetAttachedProperty();

            try
            {
                // A sender that is not a ListView causes a NullReferenceException, which is
                // logged; a selected item of another type simply ends the handler.
                var selectedItem = (sender as ListView).SelectedItem as ProjectSelectLbItem;
                if (selectedItem == null) return;
                HandleSelectedItemIndexChanged(selectedItem);
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("listbox_selected(3005QA)", ex, "");
                return;
            }
        }
        /// <summary>
        /// Sets the attached read-only property of the border project item view:
        /// editable while the import panel is visible, read-only otherwise.
        /// </summary>
        private void SetAttachedProperty()
        {
            if (ImportPanelVisibility == Visibility.Visible)
            {
                borderProjectItemView.SetValue(TextBoxBase.IsReadOnlyProperty, false);
                return;
            }

            borderProjectItemView.SetValue(TextBoxBase.IsReadOnlyProperty, true);
        }

        private void HandleSelectedItemIndexChanged(ProjectSelectLbItem selectedItem)
        {
            // The 'other data' entry's Tag is rebuilt here before the Border's child is replaced,
            // so selecting that entry shows the newly created control.
            SetControlVisibility();
            HandlesProjectMetaDataContentLoaded();
            if (selectedItem == null) return;
            selectedItem.Foreground = Brushes.Green;

            int selindex = lbMenuAuswahl.SelectedIndex;

            // SelectedIndex is -1 when nothing is selected; then no marker changes and the Border
            // keeps its child.
            if (selindex < 0)
            {
                return;
            }

            // Only the selected index gets the marker glyph, green text and visible ellipse; every
            // other entry is reset, so only one entry looks selected.
            for (int i = 0; i < lbMenuAuswahl.Items.Count; ++i)
            {
                ProjectSelectLbItem it = lbMenuAuswahl.Items[i] as ProjectSelectLbItem;
                if (selindex == i)
                {
                    it.SelectionIcon = "\uE001";
                    it.Foreground = Brushes.Green;
                    it.EllipseVisible = true;
                }
                else
                {
                    it.SelectionIcon = "";
                    it.Foreground = Brushes.Black;
                    it.EllipseVisible = false;
                }
            }

            // A Tag that is not a UIElement makes the Child null, and the following
            // InvalidateVisual call then throws; the caller logs that exception.
            borderProjectItemView.Child = selectedItem.Tag as UIElement;
            borderProjectItemView.Child.InvalidateVisual();
        }

        private void usercontrolProjectMetadataContent_Loaded(object sender, RoutedEventArgs e)
        {
            // VMProject is refreshed first because HandlesProjectMetaDataContentLoaded reads it
            // before its own InitViewModel call.
            InitViewModel();
            HandlesProjectMetaDataContentLoaded();
            SetControlVisibility();
        }

        private void SetControlVisibility()
        {
            if (ViewModel == null)
            {
                return;
            }

            // Archive display mode hides the import group box; otherwise it is shown, and with no
            // view model it keeps its current visibility.
            if (ViewModel.IsMeasurementArchiveDisplayMode)
            {
                this.groupboxProjectImport.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.groupboxProjectImport.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Handles the user control project metadata content loaded.
        /// </summary>
        /// <see cref="UserControl.LoadedEvent" />
        /// <see cref="RoutedEventHandler"/>
        private void HandlesProjectMetaDataContentLoaded()
        {
            // This reads VMProject as left by the last InitViewModel call; the InitViewModel call
            // further down refreshes it only afterwards.
            if (VMProject != null)
            {
                checkboxProjectSettings.IsChecked = VMProject.IsaTemplate;
                this.isProjectOnDisplayMetaData = VMProject?.IsOnDisplayProjectMetaData ?? false;
            }
            else
            {
                // With no project, the flag comes from the view model's current project, and it
                // defaults to false when either of them is null.
                this.isProjectOnDisplayMetaData = ViewModel?.CurrentProject?.IsOnDisplayProjectMetaData ?? false;
            }
            listViewProjectSettings.ItemsSource = ViewModel?.BrarerixApp?.ProjectTemplates;
            SetAttachedProperty();
            InitViewModel();
            int selindex = -1;
            // If the menu has not been built yet, no entry matches this search and the method
            // stops.
            for (int i = 0; i < lbMenuAuswahl.Items.Count; ++i)
            {
                ProjectSelectLbItem it = lbMenuAuswahl.Items[i] as ProjectSelectLbItem;
                if (!string.IsNullOrEmpty(it.Name) && it.Name.Equals(OTHER_METADATA))
                {
                    selindex = i;
                    break;
                }
            }

            if (selindex == -1)
            {
                return;
            }

            // When metadata is not on display, each call creates a fresh editable control that
            // replaces the previous Tag; otherwise a details control is built on the view model
            // and bound to VMProject.
            if (!this.isProjectOnDisplayMetaData)
            {
                ProjectSelectLbItem it = lbMenuAuswahl.Items[selindex] as ProjectSelectLbItem;
                if (ViewModel != null)
                {
                    it.DataContext = ViewModel.TempNewProject;
                }
                it.Tag = OtherDataUserControl.CreateInstance();
            }
            else if (this.isProjectOnDisplayMetaData)
            {
                ProjectSelectLbItem it = lbMenuAuswahl.Items[selindex] as ProjectSelectLbItem;
                var control = new OtherDataUserControlDetailsAnsicht(ViewModel);
                control.DataContext = this.VMProject;
                // Called after DataContext is set, so it runs with VMProject already in place.
                control.InitializesFlipViewDataContext();
                it.Tag = control;
            }
        }

        private void InitViewModel()
        {
            // A null view model leaves VMProject null; the template list is rebound only when the
            // app object exists.
            VMProject = ViewModel?.TempNewProject;
            if (ViewModel?.BrarerixApp != null)
            {
                listViewProjectSettings.ItemsSource = ViewModel?.BrarerixApp?.ProjectTemplates;
            }
        }

        private void checkboxProjectSettings_Checked(object sender, RoutedEventArgs e)
        {
            InitViewModel();
            try
            {
                // Without a project, the check box change is not stored.
                if (VMProject == null)
                {
                    return;
                }

                // IsChecked.Value throws when the box is in its null (indeterminate) state, and
                // that exception is logged.
                VMProject.IsaTemplate = checkboxProjectSettings.IsChecked.Value ? true : false;
            }
            catch (Exception ex)
            {
                AppDataContext.LogBook.LogEntry("settings_checkbox(3005QA)", ex, "");
                return;
            }
        }
    }
}

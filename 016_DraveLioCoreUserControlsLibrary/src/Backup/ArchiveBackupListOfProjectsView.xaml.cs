/*
 * Code-behind for a WPF user control that shows archived backups as a tree of solutions and
 * projects, next to a tab that hosts a charge configuration view. The view model comes from the
 * DataContext. Loaded subscribes to its PropertyChanged and Unloaded removes that subscription,
 * and a "SelectedItemChanged" notification rebuilds or refreshes the tab content. Button clicks
 * and tree expansion take the item from the sender's DataContext or Header and pass it to view
 * model commands. Loaded handlers of SimpleToolTip instances fill in title, description and image,
 * and tree size changes recompute two width properties the XAML can bind to.
 */
using CoreResources = DraveLio.Core.Resources.Resources;
using DraveLio.Core.UserControls.Library.ChargeViews;
using DraveLio.Extension.Utilities.Formular;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Model;
using DraveLio.UIs.Interfaces.Controls;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace DraveLio.Core.UserControls.Library.Backup
{
    /// <summary>
    /// Interaktionslogik für ArchiveBackupListOfProjectsUI.xaml
    /// </summary>
    public partial class ArchiveBackupListOfProjectsView : UserControl
    {
        #region Fields

        /// <summary>
        /// Holds 90% of the tree view's actual width and is rewritten by InitializeProperty on
        /// every size change of the tree.
        /// </summary>
        public static readonly DependencyProperty ActualWidthTreeViewProperty
                                               = DependencyProperty.Register("ActualWidthTreeView", typeof(double), typeof(ArchiveBackupListOfProjectsView));

        /// <summary>
        /// Registered under the name "WidthSubItem", the same name as the CLR property below; holds
        /// 80% of ActualWidthTreeView.
        /// </summary>
        public static readonly DependencyProperty WidthSubItemTreeViewProperty
                                              = DependencyProperty.Register("WidthSubItem", typeof(double), typeof(ArchiveBackupListOfProjectsView));

        /// <summary>
        /// The charge view currently shown in the configuration tab. LoadTabItemView replaces it
        /// each time it runs, and ViewModel_PropertyChanged reuses it afterwards.
        /// </summary>
        private TabPageProjectChargeView chargeConfigView;

        #endregion Fields

        #region Constructors

        public ArchiveBackupListOfProjectsView()
        {
            InitializeComponent();
            // The view model is reached through DataContext only, so the PropertyChanged
            // subscription is made on Loaded and undone on Unloaded instead of in the constructor.
            Loaded += ArchiveAllProjectsUI_Loaded;
            Unloaded += ArchiveAllProjectsUI_Unloaded;
        }

        #endregion Constructors

        #region Properties

        public double ActualWidthTreeView
        {
            get => (double)GetValue(ActualWidthTreeViewProperty);
            set => SetValue(ActualWidthTreeViewProperty, value);
        }

        /// <summary>
        /// Null when there is no DataContext or it is of another type, which is why the handlers
        /// check it before use.
        /// </summary>
        public ArchiveBackupListOfProjectsViewViewModel ViewModel => DataContext as ArchiveBackupListOfProjectsViewViewModel;

        public double WidthSubItem
        {
            get => (double)GetValue(WidthSubItemTreeViewProperty);
            set => SetValue(WidthSubItemTreeViewProperty, value);
        }

        #endregion Properties
        #region Properties


        /// <summary>
        /// Resolved from the dialog container on every read, so each access in solutionIcon_Loaded
        /// performs a separate resolve.
        /// </summary>
        private IHydrometteCH17Service Service
        {
            get
            {
                return DialogIoc.Instance.Resolve<IHydrometteCH17Service>();
            }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Expands the second level of the tree. For each top-level item whose container is already
        /// expanded, every child that has a generated container is set to expanded. Items without a
        /// container are skipped, so they stay as they are.
        /// </summary>
        private static void ExpandTreeView(ItemsControl control)
        {
            foreach (var item in control.Items)
            {
                var project = (TreeViewItem)control?.ItemContainerGenerator?.ContainerFromItem(item);
                if (project == null)
                {
                    continue;
                }

                if (project.IsExpanded)
                {
                    foreach (var subItem in project.Items)
                    {
                        var control1 = (TreeViewItem)project.ItemContainerGenerator?.ContainerFromItem(subItem);
                        if (control1 != null)
                        {
                            control1.IsExpanded = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the tooltip of a charge image border from its ABrarerixCharge DataContext. The
        /// plural resource text is used when the image count exceeds one, so a count of 1 gives the
        /// singular format and 3 the plural. Both formats receive the charge name and the count.
        /// Any exception is logged rather than passed on to the tooltip event.
        /// </summary>
        private static void HandleChargeImageToolTip(object sender)
        {
            try
            {
                var element = sender as Border;
                if (element == null)
                {
                    return;
                }

                var charge = element.DataContext as ABrarerixCharge;
                var message = CoreResources.TextCurrentChargeMediaCount;
                if (charge!.CountChargeImage > 1)
                {
                    message = CoreResources.TextCurrentChargeMediaCountPlural;
                }
                var text = string.Format(message, charge?.Name, charge?.CountChargeImage);
                element.ToolTip = text;
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("Image_ToolTipOpening(3345QA)", ex);
            }
        }

        private void ArchiveAllProjectsUI_Loaded(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                // Removing the handler before adding it keeps a single subscription when Loaded
                // fires again after the control is re-added to the visual tree.
                ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
                ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            }
        }

        /// <summary>
        /// Unsubscribes, so the view model does not keep this view once it leaves the tree.
        /// </summary>
        private void ArchiveAllProjectsUI_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            }
        }

        /// <summary>
        /// This handler and ChargeImage_Border_Opened share the same helper, so the text is rebuilt
        /// each time the tooltip opens and reflects the current image count.
        /// </summary>
        private void Border_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            HandleChargeImageToolTip(sender);
        }

        /// <summary>
        /// Executes OnSelectedCurrentSolution with the ABrarerixApplication bound to the clicked
        /// button. It returns silently if the view model, the button or the bound application is
        /// missing.
        /// </summary>
        private void btnCurrentSolution_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel == null)
            {
                return;
            }
            var button = sender as Button;
            if (button == null)
            {
                return;
            }
            var solution = button.DataContext as ABrarerixApplication;
            if (solution == null)
            {
                return;
            }
            ViewModel.OnSelectedCurrentSolution.Execute(solution);
        }

        /// <summary>
        /// Passes the ABrarerixApplication bound to the clicked button to the DeleteSolution
        /// command.
        /// </summary>
        private void btnDeleteSolution_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button == null)
            {
                return;
            }
            var solution = button.DataContext as ABrarerixApplication;
            if (solution == null)
            {
                return;
            }
            ViewModel.DeleteSolution.Execute(solution);
        }

        /// <summary>
        /// Executes the same OnSelectedCurrentSolution command, but with the bound
        /// ABrarerixProject. It then re-expands the children of every solution node that is already
        /// expanded.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel == null)
            {
                return;
            }
            var button = sender as Button;
            if (button == null)
            {
                return;
            }
            var proj = button.DataContext as ABrarerixProject;
            if (proj == null)
            {
                return;
            }
            ViewModel.OnSelectedCurrentSolution.Execute(proj);
            ExpandTreeView(treeViewArchiveSolution);
        }

        private void ChargeImage_Border_Opened(object sender, RoutedEventArgs e)
        {
            HandleChargeImageToolTip(sender);
        }

        /// <summary>
        /// Passes the node's Header, which is the bound item, to ExpandSolutionItemsCmd. A null
        /// view model or node does nothing.
        /// </summary>
        private void HelperSetSolutionAsSelected(TreeViewItem treeviewItem)
        {
            if (ViewModel == null)
            {
                return;
            }
            if (treeviewItem == null)
            {
                return;
            }
            ViewModel.ExpandSolutionItemsCmd.Execute(treeviewItem.Header);
        }

        private void Image_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
        }

        /// <summary>
        /// ActualWidthTreeView is 0.9 of the tree's width and WidthSubItem is 0.8 of that, so 0.72
        /// overall. For example, a 500-pixel tree gives 450 and 360.
        /// </summary>
        private void InitializeProperty()
        {
            ActualWidthTreeView = treeViewArchiveSolution.ActualWidth * 0.9;
            WidthSubItem = 0.8 * ActualWidthTreeView;
        }

        /// <summary>
        /// Requires the main view model to be a DraveLioProViewModel. The project folder is
        /// flagged as outside the workspace before the batch view is built for the selected
        /// archived app.
        /// </summary>
        private void LoadTabItemView()
        {
            var viewModel = AppDataContext.MainViewModel as DraveLioProViewModel;
            viewModel.BrarerixApp.IsProjectFolderInWorkSpace = false;
            // The selected app is read with null-conditional access, so the view may be built with
            // a null app.
            chargeConfigView = new TabPageProjectChargeView(viewModel, ViewModel?.SelectedDevice?.SelectedApp);
            // The old view is cleared from the tab before the new one is assigned.
            TabItemBrarerixAppConfigHeader.Content = null;
            TabItemBrarerixAppConfigHeader.Content = chargeConfigView;
        }

        /// <summary>
        /// When the expanded node's header is an ABrarerixApplication, that app is marked as the
        /// selected archive app, and then the expand command runs for the node. Marking the event
        /// handled stops Expanded from bubbling further up the tree.
        /// </summary>
        private void OnExpanded(object sender, RoutedEventArgs e)
        {
            var item = (sender as TreeViewItem)?.Header as ABrarerixApplication;
            if (item != null)
            {
                ViewModel?.UnzippedBrarerixApp?.SetCurrentArchiveBrarerixAppAsSelected(item);
            }
            HelperSetSolutionAsSelected(sender as TreeViewItem);
            e.Handled = true;
        }

        /// <summary>
        /// Project tooltips get an empty image path and the project's own title and description
        /// texts.
        /// </summary>
        private void projectIcon_Loaded(object sender, RoutedEventArgs e)
        {
            var tolTip = sender as SimpleToolTip;
            ABrarerixProject project = tolTip.DataContext as ABrarerixProject;
            if (project == null)
            {
                return;
            }
            var title = project.ToolTipAsSelectedProjectTitle;
            var description = project.ToolTipAsSelectedProjectDescription;
            var image = "";
            SetToolTipProperties(tolTip, image, title, description);
        }

        private void SetToolTipProperties(SimpleToolTip tolTip, string imagePath, string titleToolTip, string description)
        {
            tolTip.ImagePath = imagePath;
            tolTip.TitleToolTip = titleToolTip;
            tolTip.DescriptionToolTip = description;
        }

        /// <summary>
        /// Action tooltip for the current-solution button. It gets a resource title, a description
        /// formatted with the solution name and a pack URI image from the resources assembly.
        /// IsAction is set before the other properties.
        /// </summary>
        private void simpleSolToolTipCurrentProject_Loaded(object sender, RoutedEventArgs e)
        {
            var tolTip = sender as SimpleToolTip;
            ABrarerixApplication app = tolTip.DataContext as ABrarerixApplication;
            if (app == null)
            {
                return;
            }
            var title = CoreResources.TextToolTipExpand;
            var description = string.Format(CoreResources.TextToolTipExpandDescription, app.NameSolution);
            var image = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/current-selected-24x24.png";
            tolTip.IsAction = true;
            SetToolTipProperties(tolTip, image, title, description);
        }

        /// <summary>
        /// Delete-button tooltip, built like the current-solution one: action flag, resource title,
        /// a description formatted with the solution name, and a pack URI image.
        /// </summary>
        private void simpleSolToolTipDeleteProject_Loaded(object sender, RoutedEventArgs e)
        {
            var tolTip = sender as SimpleToolTip;
            ABrarerixApplication app = tolTip.DataContext as ABrarerixApplication;
            if (app == null)
            {
                return;
            }
            var title = CoreResources.TextToolTipDelete;
            var description = string.Format(CoreResources.TextToolTipDeleteDescription, app.NameSolution);
            var image = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/cancel2-24x24.png";
            tolTip.IsAction = true;
            SetToolTipProperties(tolTip, image, title, description);
        }

        /// <summary>
        /// The description format receives, in this order, the solution name, archive date, author,
        /// project count, device serial and device custom name. A missing or empty serial or name
        /// is shown as " - ".
        /// </summary>
        private void solutionIcon_Loaded(object sender, RoutedEventArgs e)
        {
            var tolTip = sender as SimpleToolTip;
            ABrarerixApplication app = tolTip.DataContext as ABrarerixApplication;
            if (app == null)
            {
                return;
            }
            var title = CoreResources.TextToolTipArchiveSolutionTitle;
            var serial = string.IsNullOrEmpty(Service.CurrentDeviceUsedForSolution?.DeviceSerialNumber) ? " - " : Service.CurrentDeviceUsedForSolution.DeviceSerialNumber;
            var name = string.IsNullOrEmpty(Service.CurrentDeviceUsedForSolution?.CustomName) ? " - " : Service.CurrentDeviceUsedForSolution.CustomName;
            var count = app.CountProjects;
            var description = string.Format(CoreResources.TextToolTipArchiveSolutionDescription, app.NameSolution, app.DateTimeArchive, AppDataContext.MainViewModel.Autor, count, serial, name);
            var image = "pack://application:,,,/DraveLio.Core.Resources;component/Resources/s-48x48-icon.png";
            SetToolTipProperties(tolTip, image, title, description);
        }

        private void tabControlArchiveSolution_Loaded(object sender, RoutedEventArgs e)
        {
            LoadTabItemView();
        }

        /// <summary>
        /// Every size change of the tree recomputes both width properties through
        /// InitializeProperty.
        /// </summary>
        private void treeViewArchiveSolution_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            InitializeProperty();
        }

        /// <summary>
        /// Reacts only to "SelectedItemChanged". If the selected app's current project has a
        /// selected charge, the tab view is rebuilt and the sensor lists of both measuring channels
        /// are loaded. In every case the charge view then gets a new UIMessModusSettings for the
        /// app as its border content, along with the app itself.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedItemChanged"))
            {
                var app = ViewModel?.SelectedDevice?.SelectedApp;
                var charge = app?.CurrentProject?.SelectedCharge;
                if (charge != null)
                {
                    LoadTabItemView();
                    charge?.LoadSensorListOnFirstAndSecondMeasuringChannels();
                }
                // Relies on chargeConfigView having been created earlier by LoadTabItemView,
                // either from the tab control's Loaded event or from the branch above.
                chargeConfigView.mainBorder.Child = new UIMessModusSettings(app);
                chargeConfigView.BrarerixApp = app;
            }
        }

        #endregion Methods
    }
}

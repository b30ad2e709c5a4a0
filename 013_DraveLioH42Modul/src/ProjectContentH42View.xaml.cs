/*
 * Code-behind for a WPF user control that shows projects and their charges in a tree view and
 * turns clicks, context-menu actions, tooltip openings and mouse drags into calls on a view model
 * and on the static DialogViewsState. The constructor registers the control's tab control, busy
 * indicator and tree with DialogViewsState before it creates the view model and sets it as
 * DataContext. Context-menu handlers read the ABrarerixCharge from the sender's DataContext and
 * pass it to commands on ProjectManagerVM. A drag is armed by a left-button press on the tree and
 * is started in List_MouseMove; the two handlers share isDragDropStarted and startPoint. Selecting
 * a charge in the tree selects its owning project and then the charge, and a display service then
 * shows measurement details.
 */
#nullable enable

namespace DraveLio.H42.Modul;

using DraveLio.Core.Resources;
using DraveLio.Extension.ViewModel.Commands;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Model;
using DraveLio.UIs.Interfaces;
using DraveLio.UIs.Interfaces.Controls;
using DraveLio.UIs.Interfaces.Services;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using AppResources = DraveLio.Core.Resources.Resources;

/// <summary>
/// Interaction logic for ProjectContentH42View.xaml
/// </summary>
public partial class ProjectContentH42View : UserControl
{
    #region Private Fields

    /// <summary>
    /// StopRadBusyWaiter_Tick uses this timer's Counter to stop it after five ticks.
    /// </summary>
    private BrarerixDispatcherTimer dispatcherTimer = new BrarerixDispatcherTimer();

    /// <summary>
    /// Set to true by a left-button press on the tree, and set back to false in List_MouseMove once
    /// a drag has run or has been abandoned.
    /// </summary>
    private bool isDragDropStarted;
    /// <summary>
    /// Lets OnExpanded return at once if a call arrives while an earlier one is still running.
    /// </summary>
    private bool isExpandedTaskStarted = false;
    private bool m_isUserControlLoaded = false;
    /// <summary>
    /// Taken with GetPosition(null), the same reference that List_MouseMove uses, so the two points
    /// can be subtracted.
    /// </summary>
    private Point startPoint;

    #endregion Private Fields

    public ProjectContentH42View()
    {
        // Must run first, because InitializeGlobalAppViews reads the named elements that
        // InitializeComponent creates.
        this.InitializeComponent();
        this.InitializeGlobalAppViews();
        this.ViewModel = new ProjectContentH42ViewViewModel();
        // The bindings to BrarerixApp.BrarerixProjects resolve only once this DataContext is set.
        this.DataContext = this.ViewModel;
    }

    #region Public Properties

    /// <summary>
    /// Set by InitializeProperty on every size change to 92% of the tree's width, so that XAML can
    /// bind to it.
    /// </summary>
    public double ActualWidthTreeView
    {
        get { return (double)this.GetValue(ActualWidthTreeViewProperty); }

        set { this.SetValue(ActualWidthTreeViewProperty, value); }
    }

    /// <summary>
    /// Registered without metadata, so the value is 0.0 until the first SizeChanged.
    /// </summary>
    public static readonly DependencyProperty ActualWidthTreeViewProperty =
DependencyProperty.Register("ActualWidthTreeView", typeof(double), typeof(ProjectContentH42View));

    public ProjectContentH42ViewViewModel ViewModel { get; private set; }

    /// <summary>
    /// The backing field is named WidthSubItemTreeViewProperty, but it is registered as
    /// "WidthSubItem", the name that bindings use.
    /// </summary>
    public double WidthSubItem
    {
        get { return (double)this.GetValue(WidthSubItemTreeViewProperty); }

        set { this.SetValue(WidthSubItemTreeViewProperty, value); }
    }

    public static readonly DependencyProperty WidthSubItemTreeViewProperty =
DependencyProperty.Register("WidthSubItem", typeof(double), typeof(ProjectContentH42View));

    #endregion Public Properties

    #region Protected Methods

    /// <summary>
    /// Marks the drop as handled after base processing so that it does not bubble to ancestor
    /// elements.
    /// </summary>
    protected override void OnDrop(DragEventArgs e)
    {
        base.OnDrop(e);
        e.Handled = true;
    }

    #endregion Protected Methods

    #region Private Methods

    /// <summary>
    /// Shared by Border_ToolTipOpening and ChargeImage_Border_Opened. It ignores senders that are
    /// not a Border, fills a singular or plural format string with the charge's name and image
    /// count, and logs any exception, leaving the tooltip as it was.
    /// </summary>
    private static void HandleChargeImageIconToolTip(object sender)
    {
        try
        {
            if (!(sender is Border border))
            {
                return;
            }

            var charge = border.DataContext as ABrarerixCharge;

            string chargeMedientoolTip = AppResources.TextCurrentChargeMediaCount;
            // A count of 0 or 1 keeps the singular text, and 2 or more switches to the plural,
            // e.g. 3 images gives the plural format filled with the name and 3.
            if (charge.CountChargeImage > 1)
            {
                chargeMedientoolTip = AppResources.TextCurrentChargeMediaCountPlural;
            }

            var formattedChargeMedientoolTip = string.Format(chargeMedientoolTip, charge?.Name, charge?.CountChargeImage);
            border.ToolTip = formattedChargeMedientoolTip;
        }
        catch (Exception ex)
        {
            BrarerixLogger.LogBook.LogEntry("Image_ToolTipOpening(3345QA)", ex, "");
        }
    }

    /// <summary>
    /// A border that inherits no DataContext falls back to the app object, so its bindings still
    /// resolve.
    /// </summary>
    private void Border_Loaded(object sender, RoutedEventArgs e)
    {
        if (!(sender is Border border))
        {
            return;
        }

        if (border.DataContext == null)
        {
            border.DataContext = this.ViewModel.BrarerixApp;
        }
    }

    private void Border_ToolTipOpening(object sender, ToolTipEventArgs e)
    {
        HandleChargeImageIconToolTip(sender);
    }

    private void BtnCurrentProject_Click(object sender, RoutedEventArgs e)
    {
    }

    private void BtnProjectList_Click(object sender, RoutedEventArgs e)
    {
        SimpleToolTipWindow.ShowDialogBox(AppResources.TextProjectListToolTipTitle, AppResources.TextProjectListToolTipDescription);
    }

    private void BtnTreeViewProjectItem_Loaded(object sender, RoutedEventArgs e)
    {
    }

    private void ChargeImage_Border_Opened(object sender, RoutedEventArgs e)
    {
        HandleChargeImageIconToolTip(sender);
    }

    /// <summary>
    /// The charge comes from the menu item's DataContext and the project from
    /// BrarerixApp.CurrentProject; both are passed to a report service that is resolved from
    /// DialogIoc on each click.
    /// </summary>
    private async void ContextMenuCreateStandardReport_Click(object sender, RoutedEventArgs e)
    {
        var charge = (sender as MenuItem)?.DataContext as ABrarerixCharge;
        var dialogServ = DialogIoc.Instance.Resolve<IChargeReportService>();
        await dialogServ.DoGenerateChargeReportAsync(this.ViewModel.BrarerixApp?.CurrentProject, charge);
    }

    /// <summary>
    /// Hands the clicked charge to ContextMenuSetAsSelectedCommand, and any exception is logged
    /// under its own tag.
    /// </summary>
    private void ContextMenuCurrentCharge_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            var context = (sender as MenuItem).DataContext;
            var charge = context as ABrarerixCharge;
            this.ViewModel.ProjectManagerVM.ContextMenuSetAsSelectedCommand.Execute(charge);
        }
        catch (Exception ex)
        {
            BrarerixLogger.LogBook.LogEntry("contextMenuCurrentCharge(2)", ex, "");
        }
    }

    private void contextMenuCurrentProject_Click(object sender, RoutedEventArgs e)
    {
        try
        {
        }
        catch (Exception ex)
        {
            BrarerixLogger.LogBook.LogEntry("contextMenuCurrentProject(101)", ex, "");
        }
    }

    /// <summary>
    /// Hands the charge to DeleteExistingChargeCommand, logging failures.
    /// </summary>
    private void ContextMenuDeleteChargeItem_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            var item = (sender as MenuItem);
            var context = item.DataContext;
            var charge = context as ABrarerixCharge;
            this.ViewModel.ProjectManagerVM.DeleteExistingChargeCommand.Execute(charge);
        }
        catch (Exception ex)
        {
            BrarerixLogger.LogBook.LogEntry("contextMenuDeleteChargeItem(2)", ex, "");
        }
    }

    private void ContextMenuDeleteItem_Click(object sender, RoutedEventArgs e)
    {
    }

    /// <summary>
    /// Hands the charge to EditExistingChargeCommand, logging failures.
    /// </summary>
    private void ContextMenuEditChargeCmd_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            var item = (sender as MenuItem);
            var context = item.DataContext;

            var charge = context as ABrarerixCharge;
            this.ViewModel.ProjectManagerVM.EditExistingChargeCommand.Execute(charge);
        }
        catch (Exception ex)
        {
            BrarerixLogger.LogBook.LogEntry("ContextMenuEditChargeCmd(2)", ex, "");
        }
    }

    /// <summary>
    /// The menu item's Tag picks which command's CanExecute sets IsEnabled: "EDIT_CHARGE" uses the
    /// edit command and "DELETE_CHARGE" the delete command. Any other or empty tag leaves IsEnabled
    /// as it was.
    /// </summary>
    private void ContextMenuEditChargeCmd_Loaded(object sender, RoutedEventArgs e)
    {
        try
        {
            var item = (sender as MenuItem);
            var charge = item.DataContext as ABrarerixCharge;
            var tag = item.Tag as string;
            if (!string.IsNullOrEmpty(tag))
            {
                if (tag.Equals("EDIT_CHARGE"))
                {
                    item.IsEnabled = this.ViewModel.ProjectManagerVM.EditExistingChargeCommand.CanExecute(charge);
                }
                else if (tag.Equals("DELETE_CHARGE"))
                {
                    item.IsEnabled = this.ViewModel.ProjectManagerVM.DeleteExistingChargeCommand.CanExecute(charge);
                }
            }
        }
        catch (Exception ex)
        {
            BrarerixLogger.LogBook.LogEntry("ContextMenuEditChargeCmd(2)", ex, "");
        }
    }

    private void ContextMenuEditCmd_Click(object sender, RoutedEventArgs e)
    {
        try
        {
        }
        catch (Exception ex)
        {
            BrarerixLogger.LogBook.LogEntry("ContextMenuEditCmd(2)", ex, "");
        }
    }

    /// <summary>
    /// Calls RaiseChargesRelatedCommandChanged on the view model each time the context menu loads.
    /// </summary>
    private void cxtMenuSelectedCharge_Loaded(object sender, RoutedEventArgs e)
    {
        try
        {
            var item = (sender as ContextMenu);
            var tag = item.Tag;
            var context = item.DataContext;

            this.ViewModel.RaiseChargesRelatedCommandChanged();
        }
        catch (Exception ex)
        {
            BrarerixLogger.LogBook.LogEntry("cxtMenuSelectedCharge(2)", ex, "");
        }
    }

    /// <summary>
    /// Works like Border_Loaded, but it also does nothing while ViewModel is null.
    /// </summary>
    private void Grid_Loaded(object sender, RoutedEventArgs e)
    {
        if (!(sender is Grid grid))
        {
            return;
        }

        if (this.ViewModel == null)
        {
            return;
        }

        if (grid.DataContext == null)
        {
            grid.DataContext = this.ViewModel.BrarerixApp;
        }
    }

    /// <summary>
    /// The text is read from the charge each time the tooltip opens, so it shows the current value.
    /// </summary>
    private void Image_ToolTipOpening(object sender, ToolTipEventArgs e)
    {
        try
        {
            if (!(sender is Grid grid))
            {
                return;
            }

            // Tooltip for Messdaten count
            var charge = grid.DataContext as ABrarerixCharge;
            string toolTip = charge.FormattedDataPointsCountToolTip;
            grid.ToolTip = toolTip;
        }
        catch (Exception ex)
        {
            BrarerixLogger.LogBook.LogEntry("Image_ToolTipOpening(3345QA)", ex, "");
        }
    }

    /// <summary>
    /// Hands the tab control, this control, the busy indicator and the projects tree to
    /// DialogViewsState. A failure is logged and construction goes on.
    /// </summary>
    private void InitializeGlobalAppViews()
    {
        try
        {
            DialogViewsState.CH17Views.SetTabControlMainUI(this.mainTabControl.TabControl);
            DialogViewsState.CH17Views.SetProjectMainContentUI(this);
            DialogViewsState.SetBrarerixIndicator(this.radBusyIndicator);
            DialogViewsState.CH17Views.SetProjectsTreeView(this.treeviewBrarerixProjects);
        }
        catch (Exception ex)
        {
            BrarerixLogger.LogBook.LogEntry("ProjectMainContent(RT566ZU)", ex, "");
        }
    }

    /// <summary>
    /// Example: a tree 500 wide gives ActualWidthTreeView 460 and WidthSubItem 377.2, which is
    /// about 75% of the tree width.
    /// </summary>
    private void InitializeProperty()
    {
        ActualWidthTreeView = this.treeviewBrarerixProjects.ActualWidth * 0.92;
        WidthSubItem = 0.82 * ActualWidthTreeView;
    }

    /// <summary>
    /// Starts a copy drag of the selected charge under the format "SelectedCharge", but only when
    /// the left button is still pressed and the pointer has moved more than 20 units on either
    /// axis. For example, a move of (25, 5) starts a drag and (15, 15) does not.
    /// </summary>
    private void List_MouseMove(object sender, MouseEventArgs e)
    {
        // Not start drag and drop
        if (!isDragDropStarted)
        {
            return;
        }

        Point mousePos = e.GetPosition(null);
        Vector diff = startPoint - mousePos;
        bool moveDiffP = Math.Abs(diff.X) > 20;
        bool moveDiffN = Math.Abs(diff.Y) > 20;

        if (e.LeftButton == MouseButtonState.Pressed && (moveDiffP || moveDiffN))
        {
            var lb = sender as TreeView;
            if (lb == null)
            {
                isDragDropStarted = false;
                return;
            }

            var charge = lb.SelectedItem as ABrarerixCharge;
            if (charge == null)
            {
                isDragDropStarted = false;
                return;
            }

            // Finds the TreeViewItem that holds the element under the pointer; that item becomes
            // the drag source.
            var treeItem = DraveLio.Extension.Utilities.UIFindChildrenHelper.TryFindParent<TreeViewItem>((DependencyObject)e.OriginalSource);
            if (treeItem == null)
            {
                isDragDropStarted = false;

                return;
            }

            DataObject dragData = new DataObject("SelectedCharge", charge, true);
            // DoDragDrop returns only when the drop finishes, so the flag is reset after the whole
            // operation.
            DragDrop.DoDragDrop(treeItem, dragData, DragDropEffects.Copy);

            isDragDropStarted = false;
        }
    }

    /// <summary>
    /// Turns on the busy indicator when the control loads. m_isUserControlLoaded is set outside the
    /// try, so it becomes true even if enabling fails.
    /// </summary>
    private void MainUIProject_Loaded(object sender, RoutedEventArgs e)
    {
        try
        {
            DialogViewsState.EnableRadBusyIndicator(true);
        }
        catch (Exception ex)
        {
            BrarerixLogger.LogBook.LogEntry("UserControl_Loaded(10x)", ex, "");
        }

        this.m_isUserControlLoaded = true;
    }

    /// <summary>
    /// Every size change recomputes the two width properties from the tree's current ActualWidth.
    /// </summary>
    private void MainUIProject_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        InitializeProperty();
    }

    private void menuItemProjectListe_Loaded(object sender, RoutedEventArgs e)
    {
    }

    /// <summary>
    /// Ignores expansions before the control has loaded and expansions that arrive while a call is
    /// running. It marks the event handled so that it does not bubble to parent tree items.
    /// </summary>
    private void OnExpanded(object sender, RoutedEventArgs e)
    {
        if (!IsLoaded)
        {
            return;
        }

        if (isExpandedTaskStarted)
            return;
        isExpandedTaskStarted = true;
        DialogViewsState.EnableRadBusyIndicator(true);
        e.Handled = true;
        isExpandedTaskStarted = false;
        DialogViewsState.DisableRadBusyIndicator();
    }

    private void SimpleToolTip_Loaded(object sender, RoutedEventArgs e)
    {
    }

    /// <summary>
    /// Replaces the text only when CountReportImagesCount is a non-empty string; for example, "3"
    /// becomes "3 " followed by the snapshot-images label.
    /// </summary>
    private void StackPanel_toolTip_Opened(object sender, RoutedEventArgs e)
    {
        if (!(sender is TextBlock textBlock))
        {
            return;
        }

        var context = textBlock?.DataContext;
        var ch = context as ABrarerixCharge;

        if (ch?.CountReportImagesCount != null)
        {
            if (!string.IsNullOrEmpty(ch.CountReportImagesCount))
            {
                textBlock.Text = ch.CountReportImagesCount + " " + AppResources.TextSnapshotImages;
            }
        }
    }

    /// <summary>
    /// Each tick increments Counter and hides the busy indicator. On the fifth tick the timer is
    /// stopped and this handler is detached, and that tick still hides the indicator.
    /// </summary>
    private void StopRadBusyWaiter_Tick(object sender, EventArgs e)
    {
        dispatcherTimer.Counter++;

        if (dispatcherTimer.Counter >= 5)
        {
            dispatcherTimer.Stop();
            dispatcherTimer.Tick -= new EventHandler(StopRadBusyWaiter_Tick);
        }

        DialogViewsState.DisableRadBusyIndicator();
    }

    /// <summary>
    /// Fills the report label with the charge's name, or with an empty name when the DataContext is
    /// not a charge.
    /// </summary>
    private void TextBlock_Loaded(object sender, RoutedEventArgs e)
    {
        var textBlock = sender as TextBlock;
        var ch = (sender as TextBlock)?.DataContext as ABrarerixCharge;
        string chName = ch?.Name ?? "";
        textBlock.Text = string.Format(AppResources.TextReportChargeCurrent, chName);
    }

    /// <summary>
    /// Uses the Preview event so the start point is recorded and the drag armed before the tree
    /// handles the click itself.
    /// </summary>
    private void TreeviewBrarerixProjects_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        startPoint = e.GetPosition(null);
        this.isDragDropStarted = true;
    }

    /// <summary>
    /// Only a selected ABrarerixCharge changes the current project and charge. First throws if no
    /// project contains the charge.
    /// </summary>
    private void TreeviewBrarerixProjects_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
        if (treeviewBrarerixProjects.SelectedItem is ABrarerixCharge charge)
        {
            var app = this.ViewModel.BrarerixApp;
            if (app?.IsSolutionEmpty() == false)
            {
                var projects = app.BrarerixProjects;
                // Runs only when the app exists and the solution is not empty. The project that
                // holds the charge is made selected, and then the charge is set on
                // app.CurrentProject.
                app.SetProjectAsSelected(projects.First(project => project.Charges.Contains(charge)));
                app.CurrentProject.SetCurrentChargeAsSelected(charge);
            }
        }

        // Runs on every selection change, including items that are not charges.
        DialogIoc.Instance.Resolve<IAppMeasurementDataDisplayService>().ShowSelectedChargeMessdatenDetails();
    }

    #endregion Private Methods
}

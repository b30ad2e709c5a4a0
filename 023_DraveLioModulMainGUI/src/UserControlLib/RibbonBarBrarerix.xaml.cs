/*
 * A WPF ribbon control that creates its own view model, runs the view model's load command and
 * registers itself with the shared DialogViewsState. Opening a menu asks the view models to
 * refresh command states or text menus, and the first opening of the application menu also
 * registers that menu. A dropped string equal to "EXTERNAL_WINDOWS" opens an external chart window
 * from the Clone() results of the current application, project and charge, resolved through
 * DialogIoc. Mouse-wheel input over the ribbon is swallowed.
 */
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;
using DraveLio.Modul.MainGUI.utils;
using DraveLio.UIs.Interfaces;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Input;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// Interaktionslogik für RibbonBarBrarerix.xaml
    /// </summary>
    public partial class RibbonBarBrarerix : UserControl
    {
        public RibbonBarBrarerixViewModel RibbonBarViewModel { get; private set; }
        public RibbonBarBrarerix()
        {
            InitializeComponent();
            // The view model is created before it becomes the DataContext, so bindings see it as
            // soon as they resolve, and its load command runs here in the constructor, before the
            // control's Loaded event.
            this.RibbonBarViewModel = new RibbonBarBrarerixViewModel();
            this.DataContext = RibbonBarViewModel;
            this.RibbonBarViewModel.OnLoadedCommand.Execute(null);
            DialogViewsState.CH17Views.SetRibbonBar(this);
        }



        protected override void OnDrop(DragEventArgs e)
        {
            base.OnDrop(e);
            // The drop is forwarded to AppUtils and then marked handled so it does not bubble to
            // parent elements.
            AppUtils.OnExecuteDropAction(e);
            e.Handled = true;
        }

        public void OnExecuteDropAction(DragEventArgs e)
        {

            if (e.Data.GetDataPresent(DataFormats.StringFormat))
            {
                String tabHeader = (String)e.Data.GetData(DataFormats.StringFormat);
                DraveLioProViewModel viewModel = DialogIoc.Instance.Resolve<IDraveLioProViewModel>() as DraveLioProViewModel;
                // Only this exact, case-sensitive string triggers an action; any other string
                // payload is ignored.
                if (tabHeader.Equals("EXTERNAL_WINDOWS"))
                {
                    IShowExternalChartDiagramService showExternalChartDiagramService = DialogIoc.Instance.Resolve<IShowExternalChartDiagramService>();
                    showExternalChartDiagramService.DisplayExternalWindowDiagram(
                                viewModel.BrarerixApp?.Clone() as ABrarerixApplication,
                                viewModel?.CurrentProject?.Clone() as ABrarerixProject,
                                viewModel?.SelectedCharge?.Clone() as ABrarerixCharge);

                }
            }
        }

        private void RibbonApplicationMenu_DropDownOpened(object sender, EventArgs e)
        {
            this.RibbonBarViewModel?.RaiseCommandsChanged();
            this.RibbonBarViewModel?.AppBarViewModel?.RaiseCommandsChanged();
            // The menu is stored only on the first opening; later openings keep the reference
            // already held by DialogViewsState.
            if (null == DialogViewsState.RibbonApplicationMenu)
            {
                DialogViewsState.SetRibbonApplicationMenu(this.RibbonApplicationMenu);
            }
        }

        private void brarerixRibbon_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Marking the wheel event handled in the preview phase keeps it from reaching the
            // ribbon and its children.
            e.Handled = true;
        }

        private void RibbonMenuButton_DropDownOpened(object sender, EventArgs e)
        {
            this.RibbonBarViewModel?.RefreshTextMenus();
        }

        private void RibbonMenuButton_DropDownClosed(object sender, EventArgs e)
        {
        }

        private void Ribbonbargann_Loaded(object sender, RoutedEventArgs e)
        {
            // Any exception from the template lookup or column change is swallowed, so loading
            // continues and the column simply stays as it was.
            try
            {
                // Template-Teile sind erst nach InitializeComponent() verfügbar, d.h. im Loaded-Event
                // der RibbonTab (bzw. spätestens beim ersten DropDownOpened des Application-Menus):
                if (this.RibbonApplicationMenu.Template.FindName(name: "MainPaneBorder", templatedParent: this.RibbonApplicationMenu) is Border mainPaneBorder && mainPaneBorder.Parent is Grid grid && null != grid.ColumnDefinitions && grid.ColumnDefinitions.Count > 1)
                {
                    // A zero width collapses the third column of the grid holding the menu's main
                    // pane border without removing it from the layout.
                    grid.ColumnDefinitions[2].Width = new GridLength(0d);
                }
            }
            catch (Exception)
            {
            }
        }

        private void RibbonApplicationSplitMenuItem_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}

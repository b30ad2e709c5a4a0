/*
 * Code-behind for a ribbon control that creates its view model from the shared application object
 * and uses it as the data context. Menu events are forwarded to that view model. On load, the
 * application menu's template is applied and the third column of the grid around its main pane is
 * hidden, and any failure there is ignored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DraveLio.Interfaces.V1;
using DraveLio.Model;
using DraveLio.UIs.Interfaces;

namespace DraveLio.H42.Modul
{
    /// <summary>
    /// Interaction logic for RibbonMenuH42View.xaml
    /// </summary>
    public partial class RibbonMenuH42View : UserControl
    {
        public RibbonMenuH42View()
        {
            InitializeComponent();

            // When BrarerixApp is not an ABrarerixApplication, `as` yields null and that null is
            // passed to the view model.
            ABrarerixApplication creator = AppDataContext.BrarerixApp as ABrarerixApplication;
            ViewModel = new RibbonMenuH42ViewViewModel(creator);

            this.DataContext = ViewModel;
        }

		public RibbonMenuH42ViewViewModel ViewModel { get; }

        private void RibbonApplicationMenu_DropDownOpened(object sender, EventArgs e)
        {
			DialogViewsState.SetRibbonApplicationMenu(this.RibbonApplicationMenuH42);
			// Command bindings re-query whether they can run each time the menu opens.
			this.ViewModel.RaiseCanExecuteChanged();
		}

        private void Ribbonbargann_Loaded(object sender, RoutedEventArgs e)
        {
            DialogViewsState.SetRibbonApplicationMenu(this.RibbonApplicationMenuH42);

            try
            {
                // The template is applied now so that FindName below can locate its named part.
                RibbonApplicationMenuH42.ApplyTemplate();

                // The count check keeps index 2 in range. A missing border or a parent that is not
                // a Grid leaves the layout unchanged.
                if ((RibbonApplicationMenuH42.Template.FindName("MainPaneBorder", RibbonApplicationMenuH42) as Border)?
                    .Parent is Grid mainGrid && mainGrid.ColumnDefinitions.Count > 2)
                {
                    mainGrid.ColumnDefinitions[2].Width = new GridLength(0);
                }
            }
            catch (Exception)
            {
                // Wir ignorieren die Exception
            }
        }

        private void RibbonMenuButton_DropDownOpened(object sender, EventArgs e)
        {
            // The view model's text menus are refreshed each time this button's drop-down opens.
            this.ViewModel?.RefreshTextMenus();
        }
	}
}

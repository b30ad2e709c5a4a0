/*
 * Shows an options tree beside a bordered detail area and puts the content UI of the chosen option
 * into that border. The view model passed to the constructor is the DataContext and holds the
 * current selection, which the Loaded handler and tree selection changes both read and update
 * through the view model's select methods. The _isUserControlLoaded flag is set on Loaded and
 * cleared on Unloaded, so size and selection events outside that span do nothing.
 */
using System.Windows;
using System.Windows.Controls;
using DraveLio.Modul.MainGUI.AppsSettings.OptionsModel;
using DraveLio.Interfaces.V1.UIControls;

namespace DraveLio.Modul.MainGUI.AppsSettings
{
    /// <summary>
    /// Interaction logic for AppsOptionsPageUi.xaml
    /// </summary>
    public partial class AppsOptionsPageUi : UserControl
    {
        private ViewModelAppSettings ViewModel;
        /// <summary>
        /// True only between Loaded and Unloaded; the SizeChanged and SelectedItemChanged handlers
        /// return early while it is false.
        /// </summary>
        private bool _isUserControlLoaded;
        public AppsOptionsPageUi(ViewModelAppSettings viewModel)
        {
            InitializeComponent();
            _isUserControlLoaded = false;

            ViewModel = viewModel;
            this.DataContext = ViewModel;
        }


        /// <summary>
        /// Registered without metadata, so the value is 0.0 until the first SizeChanged after
        /// loading sets it.
        /// </summary>
        public static readonly DependencyProperty ActualWidthTreeViewProperty =
                                     DependencyProperty.Register("ActualWidthTreeView", typeof(double), typeof(AppsOptionsPageUi));

        public double ActualWidthTreeView
        {
            get { return (double)GetValue(ActualWidthTreeViewProperty); }
            set { SetValue(ActualWidthTreeViewProperty, value); }
        }


        #region Event Handlers
        private void AppsOptionsSettingsUI_Loaded(object sender, RoutedEventArgs e)
        {
            _isUserControlLoaded = true;
            if (_isUserControlLoaded)
            { 
                InitializeLoadedControls();
            }
        }
        private void AppsOptionsSettingsUI_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            if (!_isUserControlLoaded) return;
            // Three quarters of the tree's current width, for example 400 px gives 300.
            ActualWidthTreeView = treeviewAppsOptions.ActualWidth*0.75;
        }
        private void AppsOptionsSettingsUI_Unloaded(object sender, RoutedEventArgs e)
        {
            _isUserControlLoaded = false;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Restores the detail area from the view model's current item when that item has content
        /// UI. If nothing is selected yet, the first item of the first menu category becomes
        /// current; this needs at least one category holding one item, and the new item's content
        /// is not put in the border by this call.
        /// </summary>
        private void InitializeLoadedControls()
        {
            if (ViewModel != null && ViewModel.CurrentSelectedOptionsItem != null &&
                ViewModel.CurrentSelectedOptionsItem.OptionContentUI != null)
            {
                    ViewModel.SetOptionItemAsSelected(ViewModel.CurrentSelectedOptionsItem);
                    this.borderAppsOptionsUIDetails.Child = null;
                    borderAppsOptionsUIDetails.Child =
                    ViewModel.CurrentSelectedOptionsItem.OptionContentUI as UserControl;
            }
            if (ViewModel.CurrentSelectedOptionsItem == null)
            { 
                ViewModel.CurrentSelectedOptionsItem = ViewModel.ListOfAppsOptionsMenu[0].ListeOfOptionsItems[0];
            }
        }

        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (!_isUserControlLoaded) return;

            var treeView = sender as TreeView;
            var selectedItem = (treeView.SelectedItem as OptionsItem);
            if (selectedItem != null)
            {
                var userControl = selectedItem.OptionContentUI as UserControl;
                if (userControl != null)
                {
                    // The option's content gets this page's view model, so its bindings resolve
                    // against the same settings.
                    userControl.DataContext = DataContext;
                    ViewModel.SetOptionItemAsSelected(selectedItem);
                    borderAppsOptionsUIDetails.Child = userControl;
                }

                // An OptionsItem selection ends here even when its content is not a UserControl.
                return;
            }

            // A category node shows the content of its first item; a category with no items leaves
            // the detail area unchanged.
            var selectedCategoryItem = (treeView.SelectedItem as OptionsMainCategory);

            if (selectedCategoryItem != null && selectedCategoryItem.ListeOfOptionsItems.Count > 0)
            {
                var selectedOptionsItem = selectedCategoryItem.ListeOfOptionsItems[0];
                this.borderAppsOptionsUIDetails.Child = null;

                borderAppsOptionsUIDetails.Child =
                    selectedOptionsItem.OptionContentUI as UserControl;
                if (ViewModel != null) ViewModel.SetOptionsItemAsSelected(selectedCategoryItem);
            }
        }
        #endregion
    }
}

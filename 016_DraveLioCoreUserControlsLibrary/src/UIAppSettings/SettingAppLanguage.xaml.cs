/*
 * Language picker placed directly as the content of a dialog Window, whose caller reads
 * DialogResult and Tag after it closes. The view model is read lazily from the DataContext and
 * retried on load and on OK, since it stays null until a DraveLioProViewModel is available. OK
 * passes the chosen language back through Tag; Cancel clears Tag and returns false.
 */
using DraveLio.Extension.ViewModel;
using DraveLio.Model;
using DraveLio.Model.Utilities;
using DraveLio.UIs.Interfaces;
using System.Windows;
using System.Windows.Controls;

namespace DraveLio.Core.UserControls.Library.UIAppSettings
{
    /// <summary>
    /// Logique d'interaction pour SettingAppLanguage.xaml
    /// </summary>
    public partial class SettingAppLanguage : UserControl, DraveLio.Interfaces.V1.UIControls.IViewUI
    {
        private DraveLioProViewModel ViewModel;
        public SettingAppLanguage()
        {
            InitializeComponent();
            InitViewModel();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Parent is a Window only when this control is the window's direct content; otherwise
            // nothing is closed or returned.
            Window window = this.Parent as Window;
            if (window != null)
            {
                window.DialogResult = false;
                window.Tag = null;
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            InitViewModel();

            Window window = this.Parent as Window;
            if (window != null)
            {
                
                window.DialogResult = true;
                BrarerixLanguage brarerixLanguage = this.comboListeOfLanguages.SelectedItem as BrarerixLanguage;

                // If the view model, its BrarerixApp or the selection is missing, Tag keeps its
                // previous value although DialogResult is already true.
                if (ViewModel != null && ViewModel.BrarerixApp!=null && brarerixLanguage!=null)
                    {
                    // A null Tag means the default language is chosen; the caller gets a
                    // BrarerixLanguage only for a non-default choice.
                    if (brarerixLanguage.IsDefaultLanguage)
                        {
                            window.Tag = null;
                        }else
                        {
                            window.Tag = brarerixLanguage;
                        }
                    }                           
            }
        }
        private void InitViewModel()
        {
            // Only the first non-null lookup is kept; later DataContext changes are ignored.
            if (ViewModel == null)
                this.ViewModel = this.DataContext as DraveLioProViewModel;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

            // Preselects the first listed language, so an unchanged dialog returns it on OK.
            this.comboListeOfLanguages.SelectedIndex = 0;

            InitViewModel();
        }
    }
}

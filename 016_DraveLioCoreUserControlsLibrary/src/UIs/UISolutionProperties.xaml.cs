/*
 * Panel of solution properties bound to the DraveLioProViewModel given to its constructor; the
 * sign-out checkbox copies its state into BrarerixApp.IsOneDriveAuthenticationSignOut on each
 * click.
 */
using DraveLio.Extension.ViewModel;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;


namespace DraveLio.Core.UserControls.Library.UIs
{
    /// <summary>
    /// Logique d'interaction pour UISolutionProperties.xaml
    /// </summary>
    public partial class UISolutionProperties : UserControl
    {
      
        private DraveLioProViewModel ViewModel;
        public UISolutionProperties(DraveLioProViewModel viewModel)
        {
          
            this.InitializeComponent();
            this.ViewModel = viewModel;
            this.DataContext = this.ViewModel;
          
        }

        private void checkBoxSignoutOneDrive_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so an indeterminate (null) state counts as unchecked
            // and stores false.
            if (this.checkBoxSignoutOneDrive.IsChecked == true)
            {
                this.ViewModel.BrarerixApp.IsOneDriveAuthenticationSignOut = true;
            } else
            {
                this.ViewModel.BrarerixApp.IsOneDriveAuthenticationSignOut = false;
            }
        }
    }

}

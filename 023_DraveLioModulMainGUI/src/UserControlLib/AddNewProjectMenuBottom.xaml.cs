/*
 * Drives the footer of a two-page add-project dialog: Next checks the project name on the first
 * page and swaps the shared dialog border to the selection page, Back swaps it back, and OK or
 * Cancel end the dialog. The pages, the hosting control and the window are all reached through
 * static DialogViewsReferences members, so those must be set before any button is clicked. Button
 * enabling and image visibility are switched by hand on every page change.
 */
using System.Windows;
using System.Windows.Controls;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// Interaction logic for AddNewProjectMenuBottom.xaml
    /// </summary>
    public partial class AddNewProjectMenuBottom : UserControl
    {
        /// <summary>
        /// Starts in first-page state: OK stays disabled until the selection page is reached,
        /// Escape triggers Cancel through IsCancel, and Enter triggers OK through IsDefault.
        /// </summary>
        public AddNewProjectMenuBottom()
        {
            InitializeComponent();

            this.btnOk.IsEnabled = false;
            this.btnCancel.IsCancel = true;
            this.btnOk.IsDefault = true;

            this.btnProjectNext.IsEnabled = true;
            this.imgNext.Visibility = System.Windows.Visibility.Visible;
            this.btnProjectBack.IsEnabled = false;
            this.imgback.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnProjectBack_Click(object sender, RoutedEventArgs e)
        {
            DialogViewsReferences.MainAddProject.borderContent.Child = DialogViewsReferences.UIProjectContent;

            this.btnProjectBack.IsEnabled = false;
            this.imgback.Visibility = System.Windows.Visibility.Collapsed;
            this.btnProjectNext.IsEnabled = true;
            this.imgNext.Visibility = System.Windows.Visibility.Visible;
            this.btnOk.IsEnabled = false;
        }

        private void btnProjectNext_Click(object sender, RoutedEventArgs e)
        {
            // Tag must hold the Border that hosts the current page; if it is not a Border or its
            // child is not a CreateNewProjectView, the click does nothing.
            Border border = Tag as Border;
            CreateNewProjectView parent = null;
            if (border != null)
            {
                parent = border.Child as CreateNewProjectView;
            }

            if (parent != null)
            {
                // Pushing the current text through the binding again refreshes the validation
                // rules on the name before the error check below.
                var nameBinding = parent.textProjectName.GetBindingExpression(TextBox.TextProperty);
                if (nameBinding != null)
                {
                    nameBinding.UpdateSource();
                }

                // Advances only when the name has no validation error; otherwise focus goes back
                // to the name box so it can be corrected.
                if (!Validation.GetHasError(parent.textProjectName))
                {
                    this.BrowseToNextPage();
                }
                else
                {
                    parent.textProjectName.Focus();
                }
            }
        }

        private void BrowseToNextPage()
        {
            this.btnProjectBack.IsEnabled = true;
            this.imgback.Visibility = System.Windows.Visibility.Visible;

            this.imgok.Visibility = System.Windows.Visibility.Visible;
            this.btnOk.IsEnabled = true;
            this.btnOk.Visibility = System.Windows.Visibility.Visible;

            AddaNewProjectWpf main = DialogViewsReferences.MainAddProject;
            if (main != null)
            {
                main.borderContent.Child = null;
                main.borderContent.Child = DialogViewsReferences.ProjectSelectContent;
            }

            this.btnProjectNext.IsEnabled = false;
            this.imgNext.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            Window window = DialogViewsReferences.window;
            if (window != null)
            {
                // DialogResult is set first; setting DialogResult closes a
                // modal window and returns true to the caller.
                window.DialogResult = true;
                // If the window is still visible afterwards, it is hidden by collapsing it.
                if (window.IsVisible)
                {
                    window.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Window window = DialogViewsReferences.window;
            if (window != null)
            {
                // Cancel reports false to the code that opened the dialog.
                window.DialogResult = false;
            }
        }
    }
}

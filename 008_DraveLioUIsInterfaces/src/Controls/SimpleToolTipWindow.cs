using System.Windows;
using System.Windows.Controls;

namespace DraveLio.UIs.Interfaces.Controls
{
    /// <summary>
    /// A small modal window that shows a help text (title and description) of a view, closed with
    /// its OK button.
    /// </summary>
    public class SimpleToolTipWindow : Window
    {
        public SimpleToolTipWindow(string title, string description)
        {
            Title = title;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;

            var okButton = new Button { Content = "OK", IsDefault = true, IsCancel = true, MinWidth = 80, Margin = new Thickness(8), HorizontalAlignment = HorizontalAlignment.Right };
            okButton.Click += (sender, e) => Close();

            var panel = new StackPanel { Margin = new Thickness(8) };
            panel.Children.Add(new SimpleToolTip { TitleToolTip = title, DescriptionToolTip = description });
            panel.Children.Add(okButton);
            Content = panel;
        }

        /// <summary>
        /// Shows the text modally, centred on the main window when there is one.
        /// </summary>
        public static void ShowDialogBox(string title, string description)
        {
            var window = new SimpleToolTipWindow(title, description);
            var owner = DialogViewsState.MainWindow;
            if (owner != null && owner.IsLoaded)
            {
                window.Owner = owner;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
            {
                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            window.ShowDialog();
        }
    }
}

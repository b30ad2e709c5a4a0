// Stands in for Parago.Windows: the progress dialog window and the screen lookup that the view state
// uses to centre it.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace Parago.Windows
{
    /// <summary>A small tool window with a label and a progress bar.</summary>
    public class ProgressDialog : Window
    {
        private readonly TextBlock labelText = new TextBlock { Margin = new Thickness(10, 0, 10, 0) };

        public ProgressDialog(string label)
        {
            Width = 400;
            Height = 150;
            WindowStyle = WindowStyle.ToolWindow;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            ProgressBar = new ProgressBar { Height = 20, Margin = new Thickness(10) };
            var panel = new StackPanel { VerticalAlignment = VerticalAlignment.Center };
            Label = label;
            panel.Children.Add(labelText);
            panel.Children.Add(ProgressBar);
            Content = panel;
        }

        public ProgressBar ProgressBar { get; }

        public string Label
        {
            get => labelText.Text;
            set => labelText.Text = value;
        }

        public string ProgressBarTitle
        {
            get => Title;
            set => Title = value;
        }
    }

    /// <summary>The monitor that holds a window.</summary>
    public class WpfScreen
    {
        private readonly System.Windows.Forms.Screen screen;

        private WpfScreen(System.Windows.Forms.Screen screen)
        {
            this.screen = screen;
        }

        public bool IsPrimary => screen.Primary;

        public static WpfScreen GetScreenFrom(Window window)
        {
            var handle = window == null ? System.IntPtr.Zero : new WindowInteropHelper(window).Handle;
            return new WpfScreen(handle == System.IntPtr.Zero
                ? System.Windows.Forms.Screen.PrimaryScreen
                : System.Windows.Forms.Screen.FromHandle(handle));
        }
    }
}

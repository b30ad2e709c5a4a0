using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace DraveLio.UIs.Interfaces.NotificationUI
{
    /// <summary>
    /// Borderless notice window shown just below a control, owned by the control's window. It
    /// closes when clicked, through its close button, or with its owner.
    /// </summary>
    public class Balloon : Window
    {
        private const double BalloonMaxWidth = 320;

        private readonly Control target;
        private bool isClosing;

        public Balloon(Control target, string title, string message, BalloonType type, bool autoWidth = false, bool showCloseButton = false)
        {
            this.target = target;
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            ShowActivated = false;
            SizeToContent = SizeToContent.WidthAndHeight;
            var owner = Window.GetWindow(target);
            if (owner != null && owner.IsVisible)
            {
                Owner = owner;
            }

            var frameBrush = type == BalloonType.Info ? Brushes.SteelBlue : type == BalloonType.Warning ? Brushes.DarkOrange : Brushes.Firebrick;

            var caption = new DockPanel();
            if (showCloseButton)
            {
                var closeButton = new Button { Content = "\u2715", BorderThickness = new Thickness(0), Background = Brushes.Transparent, Padding = new Thickness(2, 0, 2, 0) };
                closeButton.Click += (sender, e) => Close();
                DockPanel.SetDock(closeButton, Dock.Right);
                caption.Children.Add(closeButton);
            }

            caption.Children.Add(new TextBlock { Text = (type == BalloonType.Info ? "\u2139 " : "\u26A0 ") + title, FontWeight = FontWeights.Bold, Foreground = frameBrush });

            var text = new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 4, 0, 0) };
            if (!autoWidth)
            {
                text.MaxWidth = BalloonMaxWidth;
            }

            var panel = new StackPanel();
            panel.Children.Add(caption);
            panel.Children.Add(text);

            Content = new Border
            {
                BorderBrush = frameBrush,
                BorderThickness = new Thickness(2),
                Background = Brushes.LightYellow,
                Padding = new Thickness(8),
                Child = panel,
            };

            MouseLeftButtonUp += (sender, e) => Close();
            Loaded += (sender, e) => PlaceBelowTarget();
        }

        /// <summary>
        /// Closes the balloon. A balloon that is already closing or closed is left alone, so a
        /// caller may close it again, e.g. from its Closed event.
        /// </summary>
        public new void Close()
        {
            if (!isClosing)
            {
                base.Close();
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            isClosing = true;
            base.OnClosing(e);
        }

        /// <summary>
        /// Puts the balloon's top left corner at the target's bottom left corner; a target that is
        /// not on screen leaves the balloon where the system put it.
        /// </summary>
        private void PlaceBelowTarget()
        {
            var source = PresentationSource.FromVisual(target);
            if (source?.CompositionTarget == null)
            {
                return;
            }

            var devicePoint = target.PointToScreen(new Point(0, target.ActualHeight));
            var point = source.CompositionTarget.TransformFromDevice.Transform(devicePoint);
            Left = point.X;
            Top = point.Y;
        }
    }
}

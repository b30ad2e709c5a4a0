using System;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Image = System.Windows.Controls.Image;

namespace DraveLio.UIs.Interfaces.MsgBoxUI
{
    /// <summary>
    /// The program's message box (as MessageBoxExit) whose web addresses in the message and details
    /// can be clicked, so that the user opens them in the browser.
    /// </summary>
    public static class MessageBoxCustomWithUrl
    {
        private static readonly Regex UrlPattern = new Regex(@"https?://\S+", RegexOptions.IgnoreCase);

        /// <summary>
        /// Shows the box modally over parent (or with no owner when parent is null) and returns the
        /// button pressed. With showUrl each web address in the text is a link. A call from a
        /// background thread is run on the owner's UI thread.
        /// </summary>
        public static MessageBoxResult ShowWarning(string formTitle, Window parent, string textMessage, string details = "",
            MessageBoxImage img = MessageBoxImage.Question, bool showCancel = false, MessageBoxOptions options = MessageBoxOptions.None, bool showUrl = false)
        {
            var dispatcher = parent?.Dispatcher ?? Application.Current?.Dispatcher;
            if (dispatcher != null && !dispatcher.CheckAccess())
            {
                return dispatcher.Invoke(() => ShowWarning(formTitle, parent, textMessage, details, img, showCancel, options, showUrl));
            }

            var message = (string.IsNullOrEmpty(details) ? textMessage : textMessage + Environment.NewLine + Environment.NewLine + details) ?? string.Empty;
            var text = new TextBlock { TextWrapping = TextWrapping.Wrap, MaxWidth = 480, VerticalAlignment = VerticalAlignment.Center };
            var start = 0;
            foreach (Match match in UrlPattern.Matches(showUrl ? message : string.Empty))
            {
                text.Inlines.Add(new Run(message.Substring(start, match.Index - start)));
                var link = new Hyperlink(new Run(match.Value)) { NavigateUri = new Uri(match.Value) };
                link.RequestNavigate += (sender, e) => Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
                text.Inlines.Add(link);
                start = match.Index + match.Length;
            }
            text.Inlines.Add(new Run(message.Substring(start)));

            var window = new Window
            {
                Title = formTitle,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = parent != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen,
                Owner = parent,
                FlowDirection = (options & MessageBoxOptions.RtlReading) != 0 ? FlowDirection.RightToLeft : FlowDirection.LeftToRight
            };
            var result = showCancel ? MessageBoxResult.Cancel : MessageBoxResult.OK;
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 12, 0, 0) };
            buttons.Children.Add(Button("OK", true, false, () => { result = MessageBoxResult.OK; window.Close(); }));
            if (showCancel)
            {
                buttons.Children.Add(Button("Cancel", false, true, () => window.Close()));
            }

            var body = new DockPanel();
            var icon = Icon(img);
            if (icon != null)
            {
                var image = new Image { Source = IconHelper.ToImageSource(icon), Width = 32, Height = 32, Margin = new Thickness(0, 0, 12, 0), VerticalAlignment = VerticalAlignment.Top };
                DockPanel.SetDock(image, Dock.Left);
                body.Children.Add(image);
            }
            body.Children.Add(text);
            var content = new DockPanel { Margin = new Thickness(16) };
            DockPanel.SetDock(buttons, Dock.Bottom);
            content.Children.Add(buttons);
            content.Children.Add(body);
            window.Content = content;
            window.ShowDialog();
            return result;
        }

        private static Button Button(string caption, bool isDefault, bool isCancel, Action click)
        {
            var button = new Button { Content = caption, MinWidth = 75, Margin = new Thickness(8, 0, 0, 0), IsDefault = isDefault, IsCancel = isCancel };
            button.Click += (sender, e) => click();
            return button;
        }

        private static Icon Icon(MessageBoxImage img)
        {
            switch (img)
            {
                case MessageBoxImage.Asterisk:
                    return SystemIcons.Information;
                case MessageBoxImage.Exclamation:
                    return SystemIcons.Warning;
                case MessageBoxImage.Hand:
                    return SystemIcons.Error;
                case MessageBoxImage.Question:
                    return SystemIcons.Question;
                default:
                    return null;
            }
        }
    }
}

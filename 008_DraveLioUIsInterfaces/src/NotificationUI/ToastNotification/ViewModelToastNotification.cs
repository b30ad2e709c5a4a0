using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.UIs.Interfaces.NotificationUI.ToastNotification
{
    /// <summary>
    /// The one view model behind the toast notifications. Callers set the text, title, category
    /// and duration, then run PopToastCommand: it opens a small window in the lower right corner
    /// of the work area, stacked above the toasts already open, that closes itself after the
    /// duration (in milliseconds) or when clicked. A new toast replaces an open one of the same
    /// category.
    /// </summary>
    public class ViewModelToastNotification : BindableBase
    {
        private const double ToastWidth = 350;
        private const double ToastMargin = 8;

        private static ViewModelToastNotification instance;

        private readonly List<Window> openToasts = new List<Window>();
        private string messageCategory;
        private int duration = 5000;
        private bool autoWidth;
        private string text;
        private string title;
        private BitmapImage bitMapImage;

        private ViewModelToastNotification()
        {
            PopToastCommand = new BrarerixDelegateCommand(p => PopToast(p is int ms ? ms : Duration));
            RemoveAllToastCommand = new BrarerixDelegateCommand(p => CloseAllOpeningToastNotifications());
        }

        public static ViewModelToastNotification Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ViewModelToastNotification();
                }

                return instance;
            }
        }

        public string MessageCategory { get => messageCategory; set => SetProperty(ref messageCategory, value); }

        public int Duration { get => duration; set => SetProperty(ref duration, value); }

        /// <summary>
        /// True lets the toast grow with its text; otherwise it has a fixed width and the text
        /// wraps.
        /// </summary>
        public bool AutoWidth { get => autoWidth; set => SetProperty(ref autoWidth, value); }

        public string Text { get => text; set => SetProperty(ref text, value); }

        public string Title { get => title; set => SetProperty(ref title, value); }

        /// <summary>
        /// Image shown left of the text, or none when null.
        /// </summary>
        public BitmapImage BitMapImage { get => bitMapImage; set => SetProperty(ref bitMapImage, value); }

        /// <summary>
        /// Opens a toast with the current values; the parameter is its duration in milliseconds.
        /// </summary>
        public ICommand PopToastCommand { get; }

        public ICommand RemoveAllToastCommand { get; }

        public void CloseAllOpeningToastNotifications()
        {
            foreach (var toast in openToasts.ToList())
            {
                toast.Close();
            }
        }

        /// <summary>
        /// Tells the user that the secure connection to the server failed because of its TLS
        /// version.
        /// </summary>
        public void DisplaySslTslException()
        {
            MessageCategory = nameof(DisplaySslTslException);
            Title = DraveLio.Core.Resources.Resources.TextSslTlsExceptionOccurredTitle;
            Text = DraveLio.Core.Resources.Resources.TextSslTlsExceptionOccurredDescription;
            BitMapImage = null;
            PopToast(Duration);
        }

        private void PopToast(int milliseconds)
        {
            foreach (var sameCategory in openToasts.Where(t => Equals(t.Tag, MessageCategory)).ToList())
            {
                sameCategory.Close();
            }

            var toast = CreateToastWindow();
            toast.Tag = MessageCategory;
            openToasts.Add(toast);

            var timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(Math.Max(milliseconds, 1)) };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                toast.Close();
            };
            toast.Closed += (sender, e) =>
            {
                timer.Stop();
                openToasts.Remove(toast);
                ArrangeToasts();
            };
            toast.MouseLeftButtonUp += (sender, e) => toast.Close();
            toast.Loaded += (sender, e) => ArrangeToasts();

            toast.Show();
            timer.Start();
        }

        private Window CreateToastWindow()
        {
            var message = new TextBlock { Text = Text, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 4, 0, 0) };
            var texts = new StackPanel();
            texts.Children.Add(new TextBlock { Text = Title, FontWeight = FontWeights.Bold });
            texts.Children.Add(message);

            var panel = new StackPanel { Orientation = Orientation.Horizontal };
            if (BitMapImage != null)
            {
                panel.Children.Add(new Image { Source = BitMapImage, Width = 48, Height = 48, Margin = new Thickness(0, 0, 8, 0), VerticalAlignment = VerticalAlignment.Top });
            }

            panel.Children.Add(texts);

            var toast = new Window
            {
                WindowStyle = WindowStyle.None,
                ResizeMode = ResizeMode.NoResize,
                ShowInTaskbar = false,
                ShowActivated = false,
                Topmost = true,
                SizeToContent = AutoWidth ? SizeToContent.WidthAndHeight : SizeToContent.Height,
                Content = new Border { BorderBrush = Brushes.SteelBlue, BorderThickness = new Thickness(1), Background = Brushes.WhiteSmoke, Padding = new Thickness(10), Child = panel },
            };

            if (AutoWidth)
            {
                toast.MaxWidth = SystemParameters.WorkArea.Width / 2;
            }
            else
            {
                toast.Width = ToastWidth;
                texts.Width = ToastWidth - 60;
            }

            return toast;
        }

        /// <summary>
        /// Stacks the open toasts upward from the lower right corner of the work area, oldest at
        /// the bottom.
        /// </summary>
        private void ArrangeToasts()
        {
            var workArea = SystemParameters.WorkArea;
            var bottom = workArea.Bottom;

            foreach (var toast in openToasts)
            {
                bottom -= toast.ActualHeight + ToastMargin;
                toast.Left = workArea.Right - toast.ActualWidth - ToastMargin;
                toast.Top = bottom;
            }
        }
    }
}

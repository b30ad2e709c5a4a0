using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DraveLio.UIs.Interfaces.Controls
{
    /// <summary>
    /// Tool tip content with an image, a bold title and a wrapped description. The owning view
    /// fills it, usually in its Loaded handler. A tool tip for an action (delete, edit, ...) shows
    /// its title in the accent colour.
    /// </summary>
    public class SimpleToolTip : UserControl
    {
        private readonly Image image = new Image { Width = 32, Height = 32, Margin = new Thickness(0, 0, 8, 0), VerticalAlignment = VerticalAlignment.Top };
        private readonly TextBlock title = new TextBlock { FontWeight = FontWeights.Bold };
        private readonly TextBlock description = new TextBlock { TextWrapping = TextWrapping.Wrap, MaxWidth = 300, Margin = new Thickness(0, 4, 0, 0) };
        private string imagePath;
        private bool isAction;

        public SimpleToolTip()
        {
            var texts = new StackPanel();
            texts.Children.Add(title);
            texts.Children.Add(description);

            var panel = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(4) };
            panel.Children.Add(image);
            panel.Children.Add(texts);
            Content = panel;
        }

        /// <summary>
        /// Pack URI or file path of the image; an empty or unreadable path shows no image.
        /// </summary>
        public string ImagePath
        {
            get { return imagePath; }
            set
            {
                imagePath = value;
                image.Source = LoadImage(value);
                image.Visibility = image.Source == null ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public string TitleToolTip
        {
            get { return title.Text; }
            set { title.Text = value; }
        }

        public string DescriptionToolTip
        {
            get { return description.Text; }
            set { description.Text = value; }
        }

        public bool IsAction
        {
            get { return isAction; }
            set
            {
                isAction = value;
                title.Foreground = value ? Brushes.SteelBlue : Brushes.Black;
            }
        }

        private static ImageSource LoadImage(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            try
            {
                return new BitmapImage(new Uri(path, UriKind.RelativeOrAbsolute));
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}

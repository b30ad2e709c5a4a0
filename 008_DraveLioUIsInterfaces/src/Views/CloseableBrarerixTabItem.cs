using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;

namespace DraveLio.UIs.Interfaces.Views
{
    /// <summary>
    /// Tab item of the main tab control whose header shows the icon of its kind, its title and a
    /// close button. ID (and Name) is the identifier given at construction; Title starts as that
    /// identifier until a caller sets the display text.
    /// </summary>
    public class CloseableBrarerixTabItem : TabItem
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(nameof(Title), typeof(string), typeof(CloseableBrarerixTabItem));

        public static readonly DependencyProperty EImageTypeProperty =
            DependencyProperty.Register(nameof(EImageType), typeof(ECloseableType), typeof(CloseableBrarerixTabItem));

        public CloseableBrarerixTabItem(string title, ECloseableType type)
        {
            ID = title;
            Name = title;
            Title = title;
            EImageType = type;
            Header = CreateHeader();
        }

        public string ID { get; private set; }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public ECloseableType EImageType
        {
            get { return (ECloseableType)GetValue(EImageTypeProperty); }
            set { SetValue(EImageTypeProperty, value); }
        }

        /// <summary>
        /// When set, the close button leaves the tab open while a firmware update is running.
        /// </summary>
        public bool ShouldCheckCloseableItem { get; set; }

        private FrameworkElement CreateHeader()
        {
            var image = new Image { Width = 16, Height = 16, Margin = new Thickness(0, 0, 4, 0) };
            image.SetBinding(Image.SourceProperty, new Binding(nameof(EImageType)) { Source = this, Converter = new ConverterECloseableToImageSource() });

            var title = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
            title.SetBinding(TextBlock.TextProperty, new Binding(nameof(Title)) { Source = this });

            var closeButton = new Button
            {
                Content = "\u2715",
                Margin = new Thickness(6, 0, 0, 0),
                Padding = new Thickness(2, 0, 2, 0),
                BorderThickness = new Thickness(0),
                Background = System.Windows.Media.Brushes.Transparent,
                ToolTip = DraveLio.Core.Resources.Resources.TextToolTipCloseTabItem,
            };
            closeButton.Click += (sender, e) => CloseTabItem();

            var header = new StackPanel { Orientation = Orientation.Horizontal };
            header.Children.Add(image);
            header.Children.Add(title);
            header.Children.Add(closeButton);
            return header;
        }

        private void CloseTabItem()
        {
            if (ShouldCheckCloseableItem && AppDataContext.MainViewModel?.IsFirmwareUpdatesRunning == true)
            {
                return;
            }

            ItemsControl.ItemsControlFromItemContainer(this)?.Items.Remove(this);
        }
    }
}

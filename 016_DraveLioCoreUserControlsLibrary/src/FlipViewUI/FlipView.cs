using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace DraveLio.Core.UserControls.Library.FlipViewUI
{
    /// <summary>
    /// Shows one item of its ItemsSource at a time, the selected one. A click on the left or right
    /// half, or the arrow keys, turn to the previous or next item.
    /// </summary>
    public class FlipView : Selector
    {
        public FlipView()
        {
            Focusable = true;
            Background = System.Windows.Media.Brushes.Transparent;
            var factory = new FrameworkElementFactory(typeof(Border));
            factory.SetValue(Border.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            factory.SetValue(Border.BorderBrushProperty, new TemplateBindingExtension(BorderBrushProperty));
            factory.SetValue(Border.BorderThicknessProperty, new TemplateBindingExtension(BorderThicknessProperty));
            var content = new FrameworkElementFactory(typeof(ContentPresenter));
            content.SetValue(ContentPresenter.ContentProperty, new TemplateBindingExtension(SelectedItemProperty));
            content.SetValue(ContentPresenter.ContentTemplateProperty, new TemplateBindingExtension(ItemTemplateProperty));
            factory.AppendChild(content);
            Template = new ControlTemplate(typeof(FlipView)) { VisualTree = factory };
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            Flip(e.GetPosition(this).X < ActualWidth / 2 ? -1 : 1);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.Left) Flip(-1);
            if (e.Key == Key.Right) Flip(1);
        }

        private void Flip(int step)
        {
            int index = SelectedIndex + step;
            if (index >= 0 && index < Items.Count)
            {
                SelectedIndex = index;
            }
        }
    }
}

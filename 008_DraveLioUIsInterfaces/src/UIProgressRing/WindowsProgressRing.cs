using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace DraveLio.UIs.Interfaces.UIProgressRing
{
    /// <summary>
    /// Busy ring: Items dots in the Foreground brush on a circle that fills the control, turning
    /// once every Speed while the control is loaded.
    /// </summary>
    public class WindowsProgressRing : Control
    {
        public static readonly DependencyProperty SpeedProperty =
            DependencyProperty.Register(nameof(Speed), typeof(Duration), typeof(WindowsProgressRing),
                new FrameworkPropertyMetadata(new Duration(TimeSpan.FromSeconds(1))));

        public static readonly DependencyProperty ItemsProperty =
            DependencyProperty.Register(nameof(Items), typeof(int), typeof(WindowsProgressRing),
                new FrameworkPropertyMetadata(8, FrameworkPropertyMetadataOptions.AffectsRender));

        private readonly RotateTransform rotation = new RotateTransform();

        public WindowsProgressRing()
        {
            RenderTransform = rotation;
            RenderTransformOrigin = new Point(0.5, 0.5);
            Loaded += (sender, e) => rotation.BeginAnimation(RotateTransform.AngleProperty,
                new DoubleAnimation(0, 360, Speed) { RepeatBehavior = RepeatBehavior.Forever });
            Unloaded += (sender, e) => rotation.BeginAnimation(RotateTransform.AngleProperty, null);
        }

        public Duration Speed
        {
            get { return (Duration)GetValue(SpeedProperty); }
            set { SetValue(SpeedProperty, value); }
        }

        public int Items
        {
            get { return (int)GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        /// <summary>
        /// Draws the dots, fading from the first to the last so the turn is visible.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            var size = Math.Min(ActualWidth, ActualHeight);
            if (Items <= 0 || size <= 0)
            {
                return;
            }

            var center = new Point(ActualWidth / 2, ActualHeight / 2);
            var dotRadius = size / 8;
            var ringRadius = size / 2 - dotRadius;

            for (int ii = 0; ii < Items; ii++)
            {
                var angle = 2 * Math.PI * ii / Items;
                var dot = new Point(center.X + ringRadius * Math.Cos(angle), center.Y + ringRadius * Math.Sin(angle));
                drawingContext.PushOpacity(1.0 - (double)ii / Items);
                drawingContext.DrawEllipse(Foreground, null, dot, dotRadius, dotRadius);
                drawingContext.Pop();
            }
        }
    }
}

/*
 * Upper menu control that exposes a bindable IsBorderEnable flag and, on construction, converts an
 * embedded time icon into a bitmap source stored as the resource imgMessDuration.
 */
using System.Windows;
using System.Windows.Controls;

namespace DraveLio.Core.UserControls.Library.Measurements.SubControls
{
    public partial class MeasUpperMenus : UserControl
    {
        public MeasUpperMenus()
        {
            this.InitializeComponent();
            this._CreateResourceImages();
        }

        public bool IsBorderEnable
        {
            get
            {
                return (bool)this.GetValue(IsBorderEnableProperty);
            }

            set
            {
                this.SetValue(IsBorderEnableProperty, value);
            }
        }

        /// <summary>
        /// Registered without metadata, so the flag is false until set or bound.
        /// </summary>
        public static readonly DependencyProperty IsBorderEnableProperty = DependencyProperty.Register("IsBorderEnable", typeof(bool), typeof(MeasUpperMenus));

        private void _CreateResourceImages()
        {
            // Stored under this key in the control's own resources, which the control's XAML can
            // reference by the same key.
            this.Resources["imgMessDuration"] = DraveLio.UIs.Interfaces.BrarerixWPFUtilities.ToBitmapSource(Properties.Resources.time3_24x24);
        }
    }
}

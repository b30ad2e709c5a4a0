/*
 * Bare WPF user control whose code only loads its XAML layout and offers a static factory
 * returning a new instance.
 */
using System.Windows;
using System.Windows.Controls;
using DraveLio.Interfaces.V1;
using DraveLio.UIs.Interfaces;

namespace DraveLio.Core.UserControls.Library
{
    /// <summary>
    /// Interaktionslogik für MeasurementSite.xaml
    /// </summary>
    public partial class MeasurementSite : UserControl
    {
        public MeasurementSite()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Factory that creates the control and its XAML content, exactly like the public
        /// constructor.
        /// </summary>
        public static MeasurementSite CreateInstance()
        {
            return new MeasurementSite();
        }
    }
}

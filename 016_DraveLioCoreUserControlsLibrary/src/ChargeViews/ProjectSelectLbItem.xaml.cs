using System.Windows;
using System.Windows.Controls;

namespace DraveLio.Core.UserControls.Library.ChargeViews
{
    /// <summary>
    /// Entry of the left menu of UserControlProjectContentView: icon, header, short text, and the
    /// selection marks (icon glyph and ellipse) that the menu sets on the selected entry. The panel
    /// the entry opens is kept in Tag.
    /// </summary>
    public partial class ProjectSelectLbItem : UserControl
    {
        public static readonly DependencyProperty HeaderTextProperty =
            DependencyProperty.Register("HeaderText", typeof(string), typeof(ProjectSelectLbItem));

        public static readonly DependencyProperty ContentTextProperty =
            DependencyProperty.Register("ContentText", typeof(string), typeof(ProjectSelectLbItem));

        public static readonly DependencyProperty SelectionIconProperty =
            DependencyProperty.Register("SelectionIcon", typeof(string), typeof(ProjectSelectLbItem));

        public static readonly DependencyProperty EllipseVisibleProperty =
            DependencyProperty.Register("EllipseVisible", typeof(bool), typeof(ProjectSelectLbItem));

        public ProjectSelectLbItem()
        {
            InitializeComponent();
        }

        public string HeaderText
        {
            get { return (string)GetValue(HeaderTextProperty); }
            set { SetValue(HeaderTextProperty, value); }
        }

        public string ContentText
        {
            get { return (string)GetValue(ContentTextProperty); }
            set { SetValue(ContentTextProperty, value); }
        }

        public string SelectionIcon
        {
            get { return (string)GetValue(SelectionIconProperty); }
            set { SetValue(SelectionIconProperty, value); }
        }

        public bool EllipseVisible
        {
            get { return (bool)GetValue(EllipseVisibleProperty); }
            set { SetValue(EllipseVisibleProperty, value); }
        }
    }
}

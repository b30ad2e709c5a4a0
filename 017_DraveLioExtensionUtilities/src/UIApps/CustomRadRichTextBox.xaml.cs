/*
 * A WPF user control that exposes its text as a DocumentText string dependency property, so it can
 * be set or bound from XAML; the code-behind holds no other behavior.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace DraveLio.Extension.Utilities.UIApps
{
    /// <summary>
    /// Interaction logic for CustomRadRichTextBox.xaml
    /// </summary>
    public partial class CustomRadRichTextBox : UserControl
    {
        public static readonly DependencyProperty DocumentTextProperty = DependencyProperty.Register(nameof(DocumentText), typeof(string), typeof(CustomRadRichTextBox));

        public CustomRadRichTextBox()
        {
            InitializeComponent();
        }

        public string DocumentText
        {
            get => (string)GetValue(DocumentTextProperty);
            set => SetValue(DocumentTextProperty, value);
        }

        /// <summary>
        /// Takes selection-change events but does nothing with them.
        /// </summary>
        private void OnTextBoxSelectionChanged(object sender, RadSelectionChangedEventArgs e)
        {

        }
    }
}

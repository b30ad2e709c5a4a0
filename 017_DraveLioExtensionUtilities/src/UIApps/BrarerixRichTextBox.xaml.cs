/*
 * Shows a string in a WPF rich text editor and writes the edited plain text back. On load it
 * copies DocumentText into a new BrarerixRichTextBoxVM, sets DataContext to that string and
 * appends it as one paragraph to EditBox's document. On unload it reads all the document text back
 * into DocumentText, so edits reach the property at unload rather than while typing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;

namespace DraveLio.Extension.Utilities.UIApps
{
    /// <summary>
    /// Interaction logic for BrarerixRichTextBox.xaml
    /// </summary>
    public partial class BrarerixRichTextBox : UserControl
    {
        public static readonly DependencyProperty DocumentTextProperty = DependencyProperty.Register(nameof(DocumentText), typeof(string), typeof(BrarerixRichTextBox));

        public BrarerixRichTextBox()
        {
            InitializeComponent();
        }

        public string DocumentText
        {
            get => (string)GetValue(DocumentTextProperty);
            set => SetValue(DocumentTextProperty, value);

        }

        public BrarerixRichTextBoxVM BrarerixRichTextBoxVM { get; private set; }

        /// <summary>
        /// Reads the plain text between the document's start and end through a TextRange; a null
        /// document yields an empty string instead of an exception.
        /// </summary>
        public static string FlowDocument_GetText(FlowDocument flowDocument)
        {
            string txt = "";

            if (flowDocument != null)
            {
                TextRange tr = new TextRange(flowDocument.ContentStart, flowDocument.ContentEnd);

                txt = tr.Text;
            }

            return txt;
        }
        private void EditBox_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

        }

        private void EditBox_Loaded(object sender, RoutedEventArgs e)
        {
            // Exceptions here are swallowed, so a failure leaves the editor without the initial
            // text.
            try
            {
                BrarerixRichTextBoxVM = new BrarerixRichTextBoxVM { DocumentText = DocumentText };
                DataContext = BrarerixRichTextBoxVM.DocumentText;
                var flpr = new Paragraph(new Run(BrarerixRichTextBoxVM.DocumentText));
                EditBox?.Document?.Blocks?.Add(flpr);
            }
            catch (System.Exception)
            {

            }
        }

        private void EditBox_Unloaded(object sender, RoutedEventArgs e)
        {
            string flpr = FlowDocument_GetText(EditBox.Document);
            DocumentText = flpr;
        }
    }
}

using System.Windows;

namespace DraveLio.Modul.MainGUI.Dialogs
{
    /// <summary>
    /// Asks for one text (an image's description or title); OK closes with a true result and the
    /// caller reads TextAnswer.
    /// </summary>
    public partial class WindowEditImageMetaData
    {
        public WindowEditImageMetaData(string title, string question, string text)
        {
            InitializeComponent();
            Title = title;
            textQuestion.Text = question;
            textBoxAnswer.Text = text;
        }

        public string TextAnswer => textBoxAnswer.Text;

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}

using System.Windows;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Modul.MainGUI.Reports
{
    /// <summary>
    /// Edits a charge's name, short and long description; OK closes with a true result and the
    /// caller writes them to the charge.
    /// </summary>
    public partial class WindowChargeMetaData : Window
    {
        public WindowChargeMetaData(string chargeName, string shortDescription, string longDescription)
        {
            InitializeComponent();
            DataContext = ViewModel = new WindowChargeMetaDataVm
            {
                ChargeName = chargeName,
                ShortDescription = shortDescription,
                LongDescription = longDescription
            };
        }

        public WindowChargeMetaDataVm ViewModel { get; }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }

    public class WindowChargeMetaDataVm : BindableBase
    {
        public string ChargeName { get; set; }

        public string ShortDescription { get; set; }

        public string LongDescription { get; set; }
    }
}

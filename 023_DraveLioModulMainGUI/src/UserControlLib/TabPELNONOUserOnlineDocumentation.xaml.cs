/*
 * Hosts a web browser control that opens a fixed online documentation page as soon as the control
 * is created.
 */
using System.Windows;
using System.Windows.Controls;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// Displays the PELNONO user online documentation.
    /// </summary>
    public partial class TabPELNONOUserOnlineDocumentation : UserControl
    {
        public TabPELNONOUserOnlineDocumentation()
        {
            InitializeComponent();
            webbrowser.Navigate(@"http://download-ota.example/doc/index.html");
        }

    
    }
}

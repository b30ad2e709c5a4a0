/*
 * Supplies two fixed report values: a customer name and a WPF pack URI that points to a logo image
 * in a referenced resource assembly. Neither getter reads any state.
 */
using System.Windows;

namespace RalvoDor.ProjectLibrary
{
    /// <summary>
    /// This class contains properties for reports. 
    /// </summary>
    public class ReportData
    {
        public ReportData()
        {
        }

        public string KundenName 
        {
            get
            {
                return "Kunde 01";
            }
        }

        public string ImageLogo
        {
            get
            {
                return "pack://application:,,,/DraveLio.Core.Resources;component/Resources/BRARERIX_Logo_150.jpg";
            }
        }
    }
}

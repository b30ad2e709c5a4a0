using System.Data;
using DraveLio.Model;

namespace DraveLio.Modul.MainGUI.AppsSettings.OptionsModel
{
    /// <summary>
    /// The abbreviations page: the table of the abbreviations the exported column headers use.
    /// </summary>
    public class AppsSettingAbbreviationsViewModel
    {
        public DataTable DataTableAbbreviation { get; } = BrarerixCharge.GetDataTableOfAbbreviatedTerms(null);
    }
}

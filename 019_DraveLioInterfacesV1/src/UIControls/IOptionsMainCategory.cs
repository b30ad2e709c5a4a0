using System.Collections.ObjectModel;

namespace DraveLio.Interfaces.V1.UIControls
{
    /// <summary>
    /// A category of the options dialog, holding its pages.
    /// </summary>
    public interface IOptionsMainCategory
    {
        string Title { get; set; }

        string Description { get; set; }

        bool IsExpanded { get; set; }

        bool IsItemSelected { get; set; }

        ObservableCollection<IOptionsItem> ListeOfOptionsItems { get; set; }
    }
}

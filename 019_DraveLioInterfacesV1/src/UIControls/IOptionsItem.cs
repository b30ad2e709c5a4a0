namespace DraveLio.Interfaces.V1.UIControls
{
    /// <summary>
    /// One page of the options dialog.
    /// </summary>
    public interface IOptionsItem
    {
        string Title { get; set; }

        string Description { get; set; }

        string ImagePath { get; set; }

        bool IsItemSelected { get; set; }

        /// <summary>
        /// The page shown when the item is selected.
        /// </summary>
        IViewUI OptionContentUI { get; set; }
    }
}

namespace DraveLio.Interfaces.V1.ChartModels
{
    /// <summary>
    /// Intend to use a menu item that intégrate icon and text path, ImagePath used in combination with a iconconverter
    /// </summary>
    public interface IBrarerixChartMenuItem
    {
        /// <summary>
        /// Text content to display on the Menü Item
        /// </summary>
        string Content { get; set; }
       
        /// <summary>
        /// Icon path; it is meant to be turned into an image by an icon converter, so it must be in
        /// a form the converter accepts.
        /// </summary>
        string ImagePath { get; set; }
        
        /// <summary>
        /// Register that a Menu item is selected
        /// </summary>
        bool IsSelected { get; set; }
       
        /// <summary>
        /// used to draw  forecolor of  the Menu item
        /// </summary>
        string SubContent { get; set; }
    }
}

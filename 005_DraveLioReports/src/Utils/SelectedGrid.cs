namespace DraveLio.Reports.Utils
{
    /// <summary>
    /// The grid cell chosen in the cell-history view (0-based), marked when the grid is drawn.
    /// </summary>
    public class SelectedGrid
    {
        public int SelectedRow { get; set; }
        public int SelectedColumn { get; set; }
    }
}

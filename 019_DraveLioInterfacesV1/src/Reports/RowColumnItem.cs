/*
 * Row and column position paired with a description text.
 */
namespace DraveLio.Interfaces.V1.Reports
{
    public class RowColumnItem
    {
        public int ColumnIndex { get; set; }

        public string Description { get; set; }

        public int RowIndex { get; set; }
    }
}

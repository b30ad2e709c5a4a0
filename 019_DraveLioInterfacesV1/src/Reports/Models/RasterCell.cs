/*
 * Row and column position of one grid cell. Two cells are equal when both indices match.
 */
namespace DraveLio.Interfaces.V1.Reports.Models
{
    public class RasterCell
    {
        public int RowIndex { get; set; }

        public int ColumnIndex { get; set; }

        public override bool Equals(object obj)
        {
            if (!(obj is RasterCell otherObject))
            {
                return false;
            }

            return this.RowIndex == otherObject.RowIndex &&
                   this.ColumnIndex == otherObject.ColumnIndex;
        }
    }
}

namespace DraveLio.Model
{
    /// <summary>
    /// Rows and columns of a grid measurement.
    /// </summary>
    public class ChargeColumnGrid
    {
        public int Columns { get; set; }

        public int Rows { get; set; }
    }
}

namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Corner of the chart where the legend is placed.
    /// </summary>
    public enum ELegendOrientation
    {
        TOP_LEFT,
        TOP_RIGHT
    }
}

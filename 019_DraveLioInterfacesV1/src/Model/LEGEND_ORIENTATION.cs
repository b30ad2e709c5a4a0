namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Where a line chart places its legend and title: a side, or horizontal/vertical on the left
    /// (LINKS) or right (RECHTS).
    /// </summary>
    public enum LEGEND_ORIENTATION
    {
        LEFT,
        RIGHT,
        TOP,
        BOTTOM,
        HORIZONTAL_LINKS,
        HORIZONTAL_RECHTS,
        VERTICAL_LINKS,
        VERTICAL_RECHTS
    }
}

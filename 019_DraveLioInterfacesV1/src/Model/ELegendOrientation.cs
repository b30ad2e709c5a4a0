/*
 * Two legend corners, each with alias names; ToString on a shared value may return any alias.
 */
namespace DraveLio.Interfaces.V1.Model
{
    public enum ELegendOrientation
    {
        TOP_LEFT,
        TOP_RIGHT,
        TopLeft = TOP_LEFT,
        LEFT = TOP_LEFT,
        LINKS = TOP_LEFT,
        TopRight = TOP_RIGHT,
        RIGHT = TOP_RIGHT,
        RECHTS = TOP_RIGHT,
    }
}

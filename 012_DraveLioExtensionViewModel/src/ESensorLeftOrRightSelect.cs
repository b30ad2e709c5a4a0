namespace DraveLio.Extension.ViewModel
{
    /// <summary>
    /// The measuring channel whose sensor the user picks: the first (left axis) or the second
    /// (right axis). The callers use several names for each of the two.
    /// </summary>
    public enum ESensorLeftOrRightSelect
    {
        Left,
        ESensorFirst = Left,
        LEFT = Left,
        Right,
        ESensorSecond = Right,
        RIGHT = Right,
    }
}

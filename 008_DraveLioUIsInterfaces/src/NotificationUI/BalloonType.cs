namespace DraveLio.UIs.Interfaces.NotificationUI
{
    /// <summary>
    /// Kind of a balloon notice; it decides the colour of the balloon's frame and sign.
    /// </summary>
    public enum BalloonType
    {
        Info,
        Warning,
        Attention,
    }
}

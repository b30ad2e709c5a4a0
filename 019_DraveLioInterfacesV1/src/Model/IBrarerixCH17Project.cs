namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// A project measured with the CH17 device.
    /// </summary>
    public interface IBrarerixCH17Project : IBrarerixProject
    {
    }
}

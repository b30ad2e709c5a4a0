namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// The application of the CH17 device (Hydromette over USB).
    /// </summary>
    public interface ICH17Application : IBrarerixApplication
    {
    }
}

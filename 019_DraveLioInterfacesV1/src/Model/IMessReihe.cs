/*
 * Series caption linked to a charge GUID, plus a read-only emptiness flag.
 */
namespace DraveLio.Interfaces.V1.Model
{
    public interface IMessReihe
    {
        string Caption { get; set; }
        string ChargeGuid { get; set; }

        bool IsEmpty { get; }
    }
}

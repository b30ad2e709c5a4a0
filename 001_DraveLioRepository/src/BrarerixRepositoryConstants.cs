/*
 * Defines BrarerixTypeKey, whose value matches the BrarerixType property that the DTOs store their
 * type tag under.
 */
namespace DraveLio.Repository
{

    public class BrarerixRepositoryConstants
    {

        public const string BrarerixTypeKey = "BrarerixType";
    }
}

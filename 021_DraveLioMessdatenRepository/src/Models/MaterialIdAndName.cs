/*
 * Holds a material's integer Id together with its Name.
 */
namespace DraveLio.Messdaten.Repository.Models
{
    public class MaterialIdAndName
    {
        public int Id { get; set; }
        public string Name{ get; set; }
    }
}

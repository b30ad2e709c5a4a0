/*
 * Plain data holder that pairs a material's integer Id with its Name.
 */
namespace DraveLio.Messdaten.Repository
{
    public class MaterialIdAndName
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }
}

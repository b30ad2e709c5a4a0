// Stands in for the item model of the OneDrive SDK (Microsoft.OneDrive.Sdk, not served): a drive item with the
// members the OneDrive model (parts 015 and 019) reads — Id, Name, Folder, File, ParentReference.Path, Children.
using System.Collections.Generic;

namespace Microsoft.OneDrive.Sdk
{
    public class Item
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public Folder Folder { get; set; }

        /// <summary>Set for a file. Its type is named FileFacet (not File as in the SDK) so that the
        /// callers' System.IO.File stays unambiguous.</summary>
        public FileFacet File { get; set; }

        public ItemReference ParentReference { get; set; }
        public IItemChildrenCollectionPage Children { get; set; }
    }

    public class Folder
    {
        public int? ChildCount { get; set; }
    }

    public class FileFacet
    {
    }

    public class ItemReference
    {
        public string Id { get; set; }

        /// <summary>"/drive/root:" for an item in the root, "/drive/root:/A/B" below folder A/B.</summary>
        public string Path { get; set; }
    }

    public interface IItemChildrenCollectionPage : IList<Item>
    {
        ItemChildrenCollectionRequest NextPageRequest { get; }
    }

    public class ItemChildrenCollectionPage : List<Item>, IItemChildrenCollectionPage
    {
        public ItemChildrenCollectionPage(IEnumerable<Item> items) : base(items)
        {
        }

        /// <summary>The local drive gives all children on one page, so there is no next page.</summary>
        public ItemChildrenCollectionRequest NextPageRequest => null;
    }
}

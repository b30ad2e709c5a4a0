// Stands in for the request builders of the OneDrive SDK (Microsoft.OneDrive.Sdk, not served): Drive.Root,
// Drive.Items[id], ItemWithPath, Children, Content and their Request() objects, answered by the local drive.
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Microsoft.OneDrive.Sdk
{
    public class DriveRequestBuilder
    {
        private readonly LocalDrive _drive;

        internal DriveRequestBuilder(LocalDrive drive)
        {
            _drive = drive;
            Items = new ItemsCollectionRequestBuilder(drive);
        }

        public ItemRequestBuilder Root => new ItemRequestBuilder(_drive, LocalDrive.RootId, null);

        public ItemsCollectionRequestBuilder Items { get; }
    }

    public class ItemsCollectionRequestBuilder
    {
        private readonly LocalDrive _drive;

        internal ItemsCollectionRequestBuilder(LocalDrive drive)
        {
            _drive = drive;
        }

        public ItemRequestBuilder this[string id] => new ItemRequestBuilder(_drive, id, null);
    }

    /// <summary>An item given by id, or by a path below the item of an id.</summary>
    public class ItemRequestBuilder
    {
        private readonly LocalDrive _drive;
        private readonly string _id;
        private readonly string _relativePath;

        internal ItemRequestBuilder(LocalDrive drive, string id, string relativePath)
        {
            _drive = drive;
            _id = id;
            _relativePath = relativePath;
        }

        public ItemRequestBuilder ItemWithPath(string path)
        {
            return new ItemRequestBuilder(_drive, _id, _relativePath == null ? path : _relativePath + "/" + path);
        }

        public ItemChildrenCollectionRequestBuilder Children => new ItemChildrenCollectionRequestBuilder(this);

        public ItemContentRequestBuilder Content => new ItemContentRequestBuilder(this);

        public ItemRequest Request() => new ItemRequest(this);

        internal LocalDrive Drive => _drive;

        /// <summary>The item's drive path; the item of the id must exist, the path below it need not.</summary>
        internal string ResolvePath()
        {
            var basePath = _drive.PathOfId(_id);
            return _relativePath == null ? basePath : _drive.Combine(basePath, _relativePath);
        }
    }

    public class ItemRequest
    {
        private readonly ItemRequestBuilder _builder;
        private bool _expandChildren;

        internal ItemRequest(ItemRequestBuilder builder)
        {
            _builder = builder;
        }

        /// <summary>"children" in the expand list fills Item.Children.</summary>
        public ItemRequest Expand(string value)
        {
            _expandChildren = value != null && value.Contains("children");
            return this;
        }

        public Task<Item> GetAsync() => GetAsync(CancellationToken.None);

        public Task<Item> GetAsync(CancellationToken cancellationToken)
        {
            return Task.Run(() => _builder.Drive.Get(_builder.ResolvePath(), _expandChildren), cancellationToken);
        }

        public Task<Item> CreateAsync(Item item, CancellationToken cancellationToken = default)
        {
            return Task.Run(() => _builder.Drive.CreateFolder(_builder.ResolvePath(), item), cancellationToken);
        }

        public Task DeleteAsync(CancellationToken cancellationToken = default)
        {
            return Task.Run(() => _builder.Drive.Delete(_builder.ResolvePath()), cancellationToken);
        }
    }

    public class ItemChildrenCollectionRequestBuilder
    {
        private readonly ItemRequestBuilder _item;

        internal ItemChildrenCollectionRequestBuilder(ItemRequestBuilder item)
        {
            _item = item;
        }

        public ItemChildrenCollectionRequest Request() => new ItemChildrenCollectionRequest(_item);
    }

    public class ItemChildrenCollectionRequest
    {
        private readonly ItemRequestBuilder _item;

        internal ItemChildrenCollectionRequest(ItemRequestBuilder item)
        {
            _item = item;
        }

        public Task<IItemChildrenCollectionPage> GetAsync() => GetAsync(CancellationToken.None);

        public Task<IItemChildrenCollectionPage> GetAsync(CancellationToken cancellationToken)
        {
            return Task.Run(() => _item.Drive.Children(_item.ResolvePath()), cancellationToken);
        }

        public Task<Item> AddAsync(Item item, CancellationToken cancellationToken = default)
        {
            return Task.Run(() => _item.Drive.AddChild(_item.ResolvePath(), item), cancellationToken);
        }
    }

    public class ItemContentRequestBuilder
    {
        private readonly ItemRequestBuilder _item;

        internal ItemContentRequestBuilder(ItemRequestBuilder item)
        {
            _item = item;
        }

        public ItemContentRequest Request() => new ItemContentRequest(_item);
    }

    public class ItemContentRequest
    {
        private readonly ItemRequestBuilder _item;

        internal ItemContentRequest(ItemRequestBuilder item)
        {
            _item = item;
        }

        public Task<Stream> GetAsync(CancellationToken cancellationToken = default)
        {
            return Task.Run(() => _item.Drive.GetContent(_item.ResolvePath()), cancellationToken);
        }

        /// <summary>Creates or replaces the file at the item's path, with the folders above it.</summary>
        public Task<T> PutAsync<T>(Stream content, CancellationToken cancellationToken = default) where T : Item
        {
            return Task.Run(() => _item.Drive.PutContent(_item.ResolvePath(), content) as T, cancellationToken);
        }
    }
}

// Stands in for the OneDrive service behind the SDK (Microsoft.OneDrive.Sdk, not served): the drive kept in a local
// folder. Item ids are "root" and the item's path below the root ("A/B/c.txt"); names follow OneDrive's rules
// (no " * : < > ? / \ |); errors are ServiceExceptions with OneDrive's codes.
using System;
using System.IO;
using System.Linq;
using Microsoft.Graph;

namespace Microsoft.OneDrive.Sdk
{
    internal class LocalDrive
    {
        internal const string RootId = "root";
        private static readonly object Sync = new object();
        private static readonly char[] InvalidNameChars = { '"', '*', ':', '<', '>', '?', '/', '\\', '|' };
        private readonly string _folder;
        private readonly OneDriveClient _client;

        public LocalDrive(string folder, OneDriveClient client)
        {
            _folder = Path.GetFullPath(folder);
            _client = client;
        }

        /// <summary>The drive path of an id; the item must exist.</summary>
        public string PathOfId(string id)
        {
            var path = id == RootId ? "" : Combine("", id);
            if (!Exists(path))
                throw NotFound(id);
            return path;
        }

        /// <summary>A path below a drive path, each name checked.</summary>
        public string Combine(string basePath, string relative)
        {
            var names = (relative ?? "").Split('/').Where(n => n.Length > 0).ToList();
            foreach (var name in names)
                CheckName(name);
            return string.Join("/", new[] { basePath }.Concat(names).Where(n => !string.IsNullOrEmpty(n)));
        }

        public Item Get(string path, bool withChildren)
        {
            lock (Sync)
            {
                _client.EnsureSignedIn();
                if (!Exists(path))
                    throw NotFound(path);
                return ToItem(path, withChildren);
            }
        }

        public IItemChildrenCollectionPage Children(string path)
        {
            lock (Sync)
            {
                _client.EnsureSignedIn();
                var full = Full(path);
                if (!Directory.Exists(full))
                    throw NotFound(path);
                return ChildrenOf(path);
            }
        }

        public Item AddChild(string parentPath, Item item)
        {
            lock (Sync)
            {
                _client.EnsureSignedIn();
                if (!Directory.Exists(Full(parentPath)))
                    throw NotFound(parentPath);
                if (item?.Folder == null)
                    throw Invalid("Only folders can be added as children without content.");
                CheckName(item.Name);
                var path = Combine(parentPath, item.Name);
                if (Exists(path))
                    throw new ServiceException(new Error { Code = "nameAlreadyExists", Message = $"An item named '{item.Name}' already exists." });
                Directory.CreateDirectory(Full(path));
                return ToItem(path, false);
            }
        }

        /// <summary>Creates the folder at the path (and the folders above it); an existing folder is kept.</summary>
        public Item CreateFolder(string path, Item item)
        {
            lock (Sync)
            {
                _client.EnsureSignedIn();
                if (item?.Folder == null)
                    throw Invalid("Only folders can be created without content.");
                if (path.Length == 0 || System.IO.File.Exists(Full(path)))
                    throw new ServiceException(new Error { Code = "nameAlreadyExists", Message = $"An item already exists at '{path}'." });
                Directory.CreateDirectory(Full(path));
                return ToItem(path, false);
            }
        }

        public Item PutContent(string path, Stream content)
        {
            lock (Sync)
            {
                _client.EnsureSignedIn();
                var full = Full(path);
                if (path.Length == 0 || Directory.Exists(full))
                    throw new ServiceException(new Error { Code = "nameAlreadyExists", Message = $"A folder already exists at '{path}'." });
                Directory.CreateDirectory(Path.GetDirectoryName(full));
                using (var file = new FileStream(full, FileMode.Create, FileAccess.Write))
                    content.CopyTo(file);
                return ToItem(path, false);
            }
        }

        public Stream GetContent(string path)
        {
            lock (Sync)
            {
                _client.EnsureSignedIn();
                var full = Full(path);
                if (!System.IO.File.Exists(full))
                    throw NotFound(path);
                return new MemoryStream(System.IO.File.ReadAllBytes(full));
            }
        }

        public void Delete(string path)
        {
            lock (Sync)
            {
                _client.EnsureSignedIn();
                if (path.Length == 0)
                    throw new ServiceException(new Error { Code = "accessDenied", Message = "The root cannot be deleted." });
                var full = Full(path);
                if (Directory.Exists(full))
                    Directory.Delete(full, true);
                else if (System.IO.File.Exists(full))
                    System.IO.File.Delete(full);
                else
                    throw NotFound(path);
            }
        }

        private Item ToItem(string path, bool withChildren)
        {
            var full = Full(path);
            var isFolder = Directory.Exists(full);
            var slash = path.LastIndexOf('/');
            var parent = slash < 0 ? "" : path.Substring(0, slash);
            var item = new Item
            {
                Id = path.Length == 0 ? RootId : path,
                Name = path.Length == 0 ? "root" : path.Substring(slash + 1),
                ParentReference = path.Length == 0
                    ? new ItemReference()
                    : new ItemReference { Id = parent.Length == 0 ? RootId : parent, Path = parent.Length == 0 ? "/drive/root:" : "/drive/root:/" + parent },
            };
            if (isFolder)
            {
                item.Folder = new Folder { ChildCount = Directory.GetFileSystemEntries(full).Length };
                if (withChildren)
                    item.Children = ChildrenOf(path);
            }
            else
            {
                item.File = new FileFacet();
            }
            return item;
        }

        private IItemChildrenCollectionPage ChildrenOf(string path)
        {
            var names = Directory.GetFileSystemEntries(Full(path)).Select(Path.GetFileName).OrderBy(n => n, StringComparer.OrdinalIgnoreCase);
            return new ItemChildrenCollectionPage(names.Select(n => ToItem(path.Length == 0 ? n : path + "/" + n, false)).ToList());
        }

        private bool Exists(string path)
        {
            var full = Full(path);
            return Directory.Exists(full) || System.IO.File.Exists(full);
        }

        private string Full(string path)
        {
            Directory.CreateDirectory(_folder);
            return path.Length == 0 ? _folder : Path.Combine(_folder, path.Replace('/', Path.DirectorySeparatorChar));
        }

        private static void CheckName(string name)
        {
            if (string.IsNullOrWhiteSpace(name) || name == "." || name == ".." || name.IndexOfAny(InvalidNameChars) >= 0)
                throw Invalid($"The name '{name}' is not valid for a OneDrive item.");
        }

        private static ServiceException NotFound(string what)
        {
            return new ServiceException(new Error { Code = "itemNotFound", Message = $"Item does not exist: '{what}'." });
        }

        private static ServiceException Invalid(string message)
        {
            return new ServiceException(new Error { Code = "invalidRequest", Message = message });
        }
    }
}

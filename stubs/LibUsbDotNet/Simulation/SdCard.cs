// Part of the simulated CH17 meter behind the LibUsbDotNet stand-in: the meter's SD card, held
// in memory and loaded from a folder (SimulatedCh17/sdcard). Paths are FAT style, upper case with
// '\'; the wire forms "0:<APP<PIC", "APP<PIC" and "APP\PIC" all name the same folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LibUsbDotNet.Simulation
{
    internal sealed class SdCard
    {
        private readonly Dictionary<string, byte[]> m_files = new Dictionary<string, byte[]>();
        private readonly HashSet<string> m_directories = new HashSet<string>();

        public SdCard(string rootDirectory)
        {
            if (!Directory.Exists(rootDirectory)) return;
            foreach (var directory in Directory.GetDirectories(rootDirectory, "*", SearchOption.AllDirectories))
            {
                CreateDirectory(Relative(rootDirectory, directory));
            }
            foreach (var file in Directory.GetFiles(rootDirectory, "*", SearchOption.AllDirectories))
            {
                Write(Relative(rootDirectory, file), File.ReadAllBytes(file), false);
            }
        }

        public static string Normalize(string path)
        {
            var result = (path ?? "").Replace('<', '\\').Replace('/', '\\').Trim();
            if (result.StartsWith("0:", StringComparison.Ordinal)) result = result.Substring(2);
            return result.Trim('\\').ToUpperInvariant();
        }

        public bool DirectoryExists(string directory) => m_directories.Contains(Normalize(directory));

        /// <summary>The folders directly below the given one, sorted.</summary>
        public List<string> SubDirectories(string directory)
        {
            var parent = Normalize(directory);
            return m_directories.Where(item => Parent(item) == parent).OrderBy(item => item, StringComparer.Ordinal).ToList();
        }

        /// <summary>Every folder below the given one, at any depth, sorted.</summary>
        public List<string> AllDirectories(string directory)
        {
            var prefix = Normalize(directory) + "\\";
            return m_directories.Where(item => item.StartsWith(prefix, StringComparison.Ordinal)).OrderBy(item => item, StringComparer.Ordinal).ToList();
        }

        /// <summary>Name and size of the files directly in the given folder, sorted by name.</summary>
        public List<KeyValuePair<string, long>> Files(string directory)
        {
            var parent = Normalize(directory);
            return m_files.Where(item => Parent(item.Key) == parent)
                .Select(item => new KeyValuePair<string, long>(item.Key.Substring(item.Key.LastIndexOf('\\') + 1), item.Value.LongLength))
                .OrderBy(item => item.Key, StringComparer.Ordinal).ToList();
        }

        public byte[] Read(string path) => m_files.TryGetValue(Normalize(path), out var data) ? data : null;

        public void CreateDirectory(string directory)
        {
            var path = Normalize(directory);
            while (path.Length > 0 && m_directories.Add(path)) path = Parent(path);
        }

        /// <summary>Writes or appends a file; its folders are created as needed.</summary>
        public void Write(string path, byte[] data, bool append)
        {
            var key = Normalize(path);
            CreateDirectory(Parent(key));
            if (append && m_files.TryGetValue(key, out var existing))
            {
                data = existing.Concat(data).ToArray();
            }
            m_files[key] = data;
        }

        public bool Delete(string path) => m_files.Remove(Normalize(path));

        /// <summary>Deletes the files below the folder (any depth) that the filter accepts; returns how many.</summary>
        public int DeleteFiles(string directory, Func<string, bool> filter)
        {
            var prefix = Normalize(directory) + "\\";
            var doomed = m_files.Keys.Where(key => key.StartsWith(prefix, StringComparison.Ordinal) && filter(key)).ToList();
            doomed.ForEach(key => m_files.Remove(key));
            return doomed.Count;
        }

        /// <summary>Deletes the folders below the given one except those the filter keeps.</summary>
        public void DeleteDirectories(string directory, Func<string, bool> keep)
        {
            AllDirectories(directory).Where(item => !keep(item)).ToList().ForEach(item => m_directories.Remove(item));
        }

        private static string Parent(string path)
        {
            var index = path.LastIndexOf('\\');
            return index < 0 ? "" : path.Substring(0, index);
        }

        private static string Relative(string root, string path) => path.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar, '/', '\\');
    }
}

/*
 * Snapshot metadata for an image, with a method that writes a snapshot as JSON to a file.
 */
using DraveLio.Interfaces.V1.Utilities;
using System.IO;

namespace DraveLio.Interfaces.V1.Images
{
    public class ImageSnapShotFile
    {
        public string chargeguid { get; set; }
        public string fileName { get; set; }
        public string GUID { get; set; }
        public string memory { get; set; }
        public string projectguid { get; set; }
        public long uuid { get; set; }
        /// <summary>
        /// Serializes the snapShot argument, not this instance, and writes it only when the file
        /// does not exist, so an existing file is never overwritten. The JSON is still built when
        /// nothing is written.
        /// </summary>
        public void CreateDefaultFile(string fileNameAbsolut,ImageSnapShotFile snapShot)
        {
            var jsonString = SerializerUtils.JsonSerializer<ImageSnapShotFile>(snapShot);

            if (!File.Exists(fileNameAbsolut))
            {
                File.WriteAllText(fileNameAbsolut, jsonString);
            }
        }

    }
}

/*
 * Holds the directory and config file name of an app archive, plus an extracted flag; equality and
 * hashing use only the file-name part of the config name, so directory and flag are ignored.
 */
namespace DraveLio.Model.ArchivedApp
{
    using System.Collections.Generic;
    using System.IO;

    using DraveLio.Interfaces.V1.BrarerixAppArchives;

    public class UnzipDirectory : IUnzipDirectory
    {
        #region Public Constructors

        public UnzipDirectory(string zipfileArchive, string fileNameSerializeApp)
        {
            this.ArchiveDirectory = zipfileArchive;
            this.AppConfigFileName = fileNameSerializeApp;
        }

        #endregion Public Constructors

        #region Public Properties

        public string AppConfigFileName { get; set; }

        public string ArchiveDirectory { get; set; }

        public bool IsAlreadyExtracted { get; set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Equality compares case-sensitively, so "C:\a\App.xml" equals "D:\b\App.xml" but not
        /// "app.xml".
        /// </summary>
        public override bool Equals(object obj)
        {
            UnzipDirectory another = obj as UnzipDirectory;
            if (another == null)
            {
                return false;
            }

            // A null or empty name makes an instance unequal to every other instance, even one
            // with the same empty name.
            if (string.IsNullOrEmpty(this.AppConfigFileName) ||
                string.IsNullOrEmpty(another.AppConfigFileName))
            {
                return false;
            }

            return Path.GetFileName(this.AppConfigFileName).Equals(Path.GetFileName(another.AppConfigFileName));
        }

        public override int GetHashCode()
        {
            var hashCode = -1579345921;
            // Hashes the same file-name part that Equals compares, so equal instances get equal
            // hashes.
            hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Path.GetFileName(this.AppConfigFileName));
            return hashCode;
        }

        #endregion Public Methods
    }
}

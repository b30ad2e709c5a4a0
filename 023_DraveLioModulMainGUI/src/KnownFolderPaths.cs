using System;

namespace DraveLio.Modul.MainGUI
{
    /// <summary>
    /// The user's known folders.
    /// </summary>
    public static class KnownFolderPaths
    {
        public enum KnownFolder
        {
            Documents,
        }

        public static class KnownFolders
        {
            public static string GetPath(KnownFolder knownFolder)
            {
                switch (knownFolder)
                {
                    case KnownFolder.Documents:
                        return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                    default:
                        throw new ArgumentOutOfRangeException(nameof(knownFolder));
                }
            }
        }
    }
}

/*
 * Holds a log entries directory path, running both Guards checks before the path is stored.
 */
using DraveLio.Interfaces.V1.Validations;

namespace DraveLio.LogEntriesUI.Models
{
    public class LogEntriesReader
    {
        private string _directoryPath;

        public LogEntriesReader(string path)
        {
            ValidateDirectory(path);
            _directoryPath = path;
        }

        private void ValidateDirectory(string directory)
        {
            Guards.AgainstNullOrEmpty(directory);
            Guards.AgainstDirectoryNotFound(directory);
        }
    }
}

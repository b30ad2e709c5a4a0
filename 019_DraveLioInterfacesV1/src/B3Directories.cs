/*
 * Holds relative path constants for the B3 data tree, all built with backslash separators under
 * the B3 root folder.
 */
namespace DraveLio.Interfaces.V1
{
    public class B3Directories
    {
        public const string H42_PROJECTS_CONFIG_PATH = "B3\\PROJECTS\\CONF";
        public const string PROJECTS_PATH = "B3\\PROJECTS";
        public const string ROOT_RELATIV_PATH = "B3";
        public const string APP_METADATA_RELATIV_PATH = "B3\\App-MetaData";

    }
}

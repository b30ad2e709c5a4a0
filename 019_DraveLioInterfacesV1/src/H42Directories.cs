/*
 * Relative path constants for the H42 data tree, with backslash separators and the H42 folder as
 * root.
 */
namespace DraveLio.Interfaces.V1
{
    public class H42Directories
    {
        public const string H42_PROJECTS_CONFIG_PATH = "H42\\PROJECTS\\CONF";
        public const string PROJECTS_PATH = "H42\\PROJECTS";
        public const string ROOT_RELATIV_PATH = "H42";
        public const string APP_METADATA_RELATIV_PATH = "H42\\App-MetaData";

    }
}

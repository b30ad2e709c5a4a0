/*
 * Plain holder of three string settings, one file name and two paths, with no logic.
 */
namespace DraveLio.Repository.V1 {
    public class GsBrarerixAppDBSettings {

        public string AppConfigFileName { get; set; }

        public string ArchiveDirectory { get; set; }

        public string PathAppDataFolder { get; set; }
    }
}

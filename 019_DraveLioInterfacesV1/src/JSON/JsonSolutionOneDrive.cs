/*
 * Pairs a solution's JSON metadata with two OneDrive SDK items, one for app metadata and one for
 * the root folder.
 */
using Microsoft.OneDrive.Sdk;

namespace DraveLio.Interfaces.V1.JSON
{
    public class AJsonSolutionOneDrive
    {
        public JSONSolution JsonSolutionMetaData { get; set; }
        public Item OneDriveAppMetaData { get; set; }
        public Item OneDriveRootFolder { get; set; }
    }


    public class JsonSolutionOneDrive : AJsonSolutionOneDrive
    {
    }
}

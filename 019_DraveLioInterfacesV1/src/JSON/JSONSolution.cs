/*
 * Detail models for CH17 and H42 app solutions, both derived from a base class that adds a
 * selection flag starting at false.
 */
using Newtonsoft.Json;
using System;

namespace DraveLio.Interfaces.V1.JSON
{
    public abstract class JSONSolution
    {
       public bool IsSelected { get; set; } = false;
    }

    /// <summary>
    /// CH17 details also carry the device ID, firmware ID and group, and a project count.
    /// CreationDate is nullable, so an absent value stays null.
    /// </summary>
    public class JSONCH17AppDetails : JSONSolution
    {
        public string DeviceId { get; set; }

        public string Name { get; set; }

        public string Autor { get; set; }

        public string Guid { get; set; }

        public string FirmwareId { get; set; }

        public string FirmwareGroup { get; set; }

        public string CommentsSolution { get; set; }

        public int ProjectCount { get; set; }

        public DateTime? CreationDate { get; set; }
    }

    /// <summary>
    /// H42 details hold only name, author, GUID, comments and an optional creation date.
    /// </summary>
    public class JSONH42AppDetails : JSONSolution
    {
        public string Name { get; set; }

        public string Autor { get; set; }

        public string Guid { get; set; }

        public string CommentsSolution { get; set; }

        public DateTime? CreationDate { get; set; }
    }

}

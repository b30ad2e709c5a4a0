/*
 * Solution details for JSON, adding to JSONSolution a name, an author, identifiers, firmware
 * fields, comments, a project count and an optional creation date.
 */
using System;

namespace DraveLio.Interfaces.V1.JSON
{
    /// <summary>
    /// JSON detailed solution informations
    /// </summary>
    public class JSONSolutionDetails : JSONSolution
    {
        #region Properties

        public string Name { get; set; }
        public string Autor { get; set; }
        public string Guid { get; set; }
        public string FirmwareId { get; set; }
        public string FirmwareGroup { get; set; }
        public string CommentsSolution { get; set; }
        public int ProjectCount { get; set; }
        /// <summary>
        /// Nullable, so an unset creation date stays null instead of DateTime.MinValue.
        /// </summary>
        public Nullable<DateTime> CreationDate { get; set; }

        #endregion
    }
}

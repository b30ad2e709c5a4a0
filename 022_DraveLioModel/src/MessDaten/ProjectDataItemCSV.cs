/*
 * Marks a CSV project item that reports EProjectViewModus.CSV and the label "CSV  ". Its
 * description and text color still come from AProjectItem.
 */
namespace DraveLio.Model.MessDaten
{
    public class ProjectDataItemCSV : AProjectItem
    {
        #region Public Properties

        public override string FillColor
        {
            get
            {
                return "GRAY";
            }
        }

        /// <summary>
        /// Unlike ProjectDataItemConf, which keeps the base LIST mode, this item chooses its own
        /// view mode.
        /// </summary>
        public override DraveLio.Interfaces.V1.Enums.EProjectViewModus ProjectViewModus
        {
            get
            {
                return DraveLio.Interfaces.V1.Enums.EProjectViewModus.CSV;
            }
        }

        /// <summary>
        /// the color of the edges and corners
        /// </summary>
        public override string StrokeColor
        {
            get
            {
                return "Black";
            }
        }

        public override string TextData
        {
            get
            {
                return "CSV  ";
            }
        }

        #endregion
    }
}

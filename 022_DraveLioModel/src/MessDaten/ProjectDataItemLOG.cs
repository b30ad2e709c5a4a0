/*
 * Marks a log project item that switches to the LOG view mode and shows "LOG ". Its fill and
 * stroke repeat the base Gray and Black, and its description and text color are inherited.
 */
namespace DraveLio.Model.MessDaten
{
    public class ProjectDataItemLOG : AProjectItem
    {
        #region Public Properties

        /// <summary>
        /// Overridden with the same "Gray" that the base returns, so changing the base fill would
        /// not change LOG items.
        /// </summary>
        public override string FillColor
        {
            get
            {
                return "Gray";
            }
        }

        public override DraveLio.Interfaces.V1.Enums.EProjectViewModus ProjectViewModus
        {
            get
            {
                return DraveLio.Interfaces.V1.Enums.EProjectViewModus.LOG;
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
                return "LOG ";
            }
        }

        #endregion
    }
}

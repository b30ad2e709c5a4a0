/*
 * Marks a grid project item with a green fill, a blue edge, the label "GRID " and the view mode
 * GRID. Its description and text color are inherited from AProjectItem.
 */
namespace DraveLio.Model.MessDaten
{
    public class ProjectDataItemGRID : AProjectItem
    {
        #region Public Properties

        public override string FillColor
        {
            get
            {
                return "Green";
            }
        }

        public override DraveLio.Interfaces.V1.Enums.EProjectViewModus ProjectViewModus
        {
            get
            {
                return DraveLio.Interfaces.V1.Enums.EProjectViewModus.GRID;
            }
        }

        /// <summary>
        /// the color of the edges and corners
        /// </summary>
        public override string StrokeColor
        {
            get
            {
                // The edge color matches ProjectDataItemConf, while CSV and LOG items keep the
                // black edge of the base.
                return "Blue";
            }
        }

        public override string TextData
        {
            get
            {
                return "GRID ";
            }
        }

        #endregion
    }
}

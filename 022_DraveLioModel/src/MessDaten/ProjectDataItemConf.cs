/*
 * Marks a configuration project item, drawn with a maroon fill and a blue edge and labelled "CONF
 * ". Its description and text color stay those of AProjectItem.
 */
namespace DraveLio.Model.MessDaten
{
    public class ProjectDataItemConf : AProjectItem
    {
        #region Public Properties

        public override string FillColor
        {
            get
            {
                return "Maroon";
            }
        }

        /// <summary>
        /// Returns the same LIST mode as AProjectItem, so a Conf item opens the list view and
        /// differs from the base only in its colors and label.
        /// </summary>
        public override DraveLio.Interfaces.V1.Enums.EProjectViewModus ProjectViewModus
        {
            get
            {
                return DraveLio.Interfaces.V1.Enums.EProjectViewModus.LIST;
            }
        }

        /// <summary>
        /// the color of the edges and corners
        /// </summary>
        public override string StrokeColor
        {
            get
            {
                return "Blue";
            }
        }

        public override string TextData
        {
            get
            {
                return "CONF  ";
            }
        }

        #endregion
    }
}

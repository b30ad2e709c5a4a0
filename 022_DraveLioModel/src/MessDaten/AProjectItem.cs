/*
 * Supplies fixed display values for a project item: fill, stroke and text colors as color-name
 * strings, a view mode, and two label texts. All of them are virtual so that subclasses can
 * replace them per item kind.
 */
namespace DraveLio.Model.MessDaten
{
    public class AProjectItem
    {
        #region Public Properties

        public virtual string FillColor
        {
            get
            {
                return "Gray";
            }
        }

        public virtual DraveLio.Interfaces.V1.Enums.EProjectViewModus ProjectViewModus
        {
            get
            {
                return DraveLio.Interfaces.V1.Enums.EProjectViewModus.LIST;
            }
        }

        /// <summary>
        /// the color of the edges and corners
        /// </summary>
        public virtual string StrokeColor
        {
            get
            {
                return "Black";
            }
        }

        public virtual string TextData
        {
            get
            {
                return "LIST";
            }
        }

        /// <summary>
        /// ProjectDataItemCSV, ProjectDataItemConf, ProjectDataItemGRID and ProjectDataItemLOG
        /// override neither this nor TextForeground, so each of them shows "LIST" here in white
        /// text.
        /// </summary>
        public virtual string TextDescription
        {
            get
            {
                return "LIST";
            }
        }

        public virtual string TextForeground
        {
            get
            {
                return "White";
            }
        }

        #endregion
    }
}

using System.Runtime.Serialization;

namespace DraveLio.Model
{
    /// <summary>
    /// Here we starts with Volumen Sonden
    /// The Volumenstrommessung. LG 16/25 places with wind speed and volume rate. Area and weight is sensored manual.
    /// Then the data goes auto to our softerware
    /// </summary>
    [DataContract(Name = "VolumenStromMaterial", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public class VolumenStromMaterial : BrarerixMaterial
    {

        /// <summary>
        /// These four values are set from the measurement file's JSON config when the volume
        /// materials are built.
        /// </summary>
        private int m_VolumenHeight;

        private int m_VolumenKindOfShape;

        private int m_VolumenRadius;

        private int m_VolumenWidth;

        /// <summary>
        /// Height of the rectangular shape
        /// </summary>
        public int VolumenHeight
        {
            get
            {
                return this.m_VolumenHeight;
            }
            // Change notification is raised on every set, even when the value does not change.
            set
            {
                this.m_VolumenHeight = value;
                base.OnNotifyPropertyChanged("VolumenHeight");
            }
        }

        /// <summary>
        /// The volumenstrommessung Kindof shape the sensor will have rectangular or round shapes
        /// </summary>
        public int VolumenKindOfShape
        {
            // Only the shown code's integer value is stored. Which shape each number means is
            // decided by the config that supplies it.
            get
            {
                return this.m_VolumenKindOfShape;
            }
            set
            {
                this.m_VolumenKindOfShape = value;
                base.OnNotifyPropertyChanged("VolumenKindOfShape");
            }
        }

        /// <summary>
        /// The volumenstrommessung gets the round shapes sensor radius from user
        /// </summary>
        public int VolumenRadius
        {
            get
            {
                return this.m_VolumenRadius;
            }
            set
            {
                this.m_VolumenRadius = value;
                base.OnNotifyPropertyChanged("VolumenRadius");
            }
        }

        /// <summary>
        /// The width of the rectangular shape
        /// </summary>
        public int VolumenWidth
        {
            get
            {
                return this.m_VolumenWidth;
            }
            set
            {
                this.m_VolumenWidth = value;
                base.OnNotifyPropertyChanged("VolumenWidth");
            }
        }
    }
}

/*
 * Bindable value range for one material, compared by MaterialId. A NaN Minimum or Maximum is
 * replaced with 0 or 100 when read. Setting either bound raises its own notification and also
 * assigns TickFrequency, whose setter raises a TickFrequency notification. Its getter then
 * computes the value from the current bounds through AppDataContext.GetTickFrequency.
 */
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Interfaces.V1.Reports.Models
{
    public class ValuesBoundary : BindableBase, IValuesBoundary
    {
        private double m_StartColorValue;
        private double m_EndColorValue = 100.0;
        private double m_TickFrequency = 1;

        public ValuesBoundary()
        {
        }

        public override bool Equals(object obj)
        {
            if (!(obj is ValuesBoundary otherObject))
            {
                return false;
            }
            return this.MaterialId == otherObject.MaterialId;
        }

        public int MaterialId { get; set; }

        public double Minimum
        {
            get
            {
                // The 0.0 fallback is written back to the field, so later reads see 0 without
                // another NaN check.
                if (double.IsNaN(m_StartColorValue))
                {
                    m_StartColorValue = 0.0;
                }

                return m_StartColorValue;
            }
            set
            {
                m_StartColorValue = value;
                this.OnNotifyPropertyChanged("Minimum");
                // The 1 assigned here only triggers the TickFrequency change notification.
                // Bindings then read the getter, which recomputes the value from the new bounds.
                this.TickFrequency = 1;
            }
        }

        public double Maximum
        {
            get
            {
                if (double.IsNaN(m_EndColorValue))
                {
                    m_EndColorValue = 100.0;
                }

                return m_EndColorValue;
            }
            set
            {
                m_EndColorValue = value;
                this.OnNotifyPropertyChanged("Maximum");
                this.TickFrequency = 1;
            }
        }

        public double TickFrequency
        {
            get
            {
                // The result is derived from Minimum and Maximum on every read, so those getters'
                // NaN fallbacks apply here too.
                return AppDataContext.GetTickFrequency(this.Minimum, this.Maximum);
            }
            set
            {
                this.m_TickFrequency = value;
                this.OnNotifyPropertyChanged("TickFrequency");
            }
        }
    }
}

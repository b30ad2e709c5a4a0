/*
 * Holds the bindable state of a box plot chart: title, legend, axis labels and axis ranges raise a
 * change notification with their property name on every set, while the charge list records which
 * charges are visible. AddChargeItem and RemoveChargeItem keep that list free of duplicate charge
 * ids, because ChargeListItem compares by ChargeGuid. isChargeVisible reads the same list to tell
 * whether a given charge should be drawn.
 */
using DraveLio.Interfaces.V1.ViewModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DraveLio.Model.MessDaten
{
    public class BoxPlotChartModel : BindableBase
    {
        private string m_BoxPlotLegend;
        private string m_BoxPlotTitle;
        private string m_XLabelLegend;
        private double m_XMaximum;
        /// <summary>
        /// The X axis starts at -0.5 rather than 0 until a caller sets XMinimum, while every other
        /// range starts at 0.
        /// </summary>
        private double m_XMinimum = -0.5;
        private string m_YLabelLegend;
        private double m_YMaximum;
        private double m_YMinimum;

        public string BoxPlotLegend
        {
            get { return m_BoxPlotLegend; }
            set
            {
                m_BoxPlotLegend = value;
                OnNotifyPropertyChanged("BoxPlotLegend");
            }
        }

        public string BoxPlotTitle
        {
            get { return m_BoxPlotTitle; }
            set
            {
                m_BoxPlotTitle = value;
                OnNotifyPropertyChanged("BoxPlotTitle");
            }
        }

        /// <summary>
        /// CurrentSelectedMessReihe, ListCharges and XLabels are plain auto-properties, so
        /// replacing them raises no notification; only changes inside the two observable
        /// collections are reported.
        /// </summary>
        public ABrarerixMessReihe CurrentSelectedMessReihe { get; set; }

        public ObservableCollection<ChargeListItem> ListCharges { get; set; } = new ObservableCollection<ChargeListItem>();

        public string XLabelLegend
        {
            get { return m_XLabelLegend; }
            set
            {
                m_XLabelLegend = value;
                OnNotifyPropertyChanged("XLabelLegend");
            }
        }

        public ObservableCollection<string> XLabels { get; set; } = new ObservableCollection<string>();

        public double XMaximum
        {
            get { return m_XMaximum; }
            set
            {
                m_XMaximum = value;
                OnNotifyPropertyChanged("XMaximum");
            }
        }

        public double XMinimum
        {
            get { return m_XMinimum; }
            set
            {
                m_XMinimum = value;
                OnNotifyPropertyChanged("XMinimum");
            }
        }

        public string YLabelLegend
        {
            get { return m_YLabelLegend; }
            set
            {
                m_YLabelLegend = value;
                OnNotifyPropertyChanged("YLabelLegend");
            }
        }

        public double YMaximum
        {
            get { return m_YMaximum; }
            set
            {
                m_YMaximum = value;
                OnNotifyPropertyChanged("YMaximum");
            }
        }

        public double YMinimum
        {
            get { return m_YMinimum; }
            set
            {
                m_YMinimum = value;
                OnNotifyPropertyChanged("YMinimum");
            }
        }

        /// <summary>
        /// Ignores null and any item whose ChargeGuid is already in the list, so adding the same
        /// charge twice leaves one entry.
        /// </summary>
        public void AddChargeItem(ChargeListItem chargeListItem)
        {
            if (chargeListItem == null)
            {
                return;
            }

            if (!ListCharges.Contains(chargeListItem))
            {
                ListCharges.Add(chargeListItem);
            }
        }

        /// <summary>
        /// Returns true only when an item with exactly this guid is in the list and marked visible;
        /// the comparison is an ordinal, case-sensitive string match, and null, empty or unknown
        /// ids give false.
        /// </summary>
        public bool isChargeVisible(string chargeGuid)
        {
            if (string.IsNullOrEmpty(chargeGuid))
            {
                return false;
            }

            foreach (ChargeListItem chargeListItem in ListCharges)
            {
                if (chargeListItem.ChargeGuid.Equals(chargeGuid) && chargeListItem.IsVisible)
                {
                    return true;
                }
            }

            return false;
        }

        public void RemoveChargeItem(ChargeListItem chargeListItem)
        {
            if (chargeListItem == null)
            {
                return;
            }

            // Contains and Remove use ChargeListItem.Equals, so a different instance with the same
            // ChargeGuid still removes the stored entry.
            if (ListCharges.Contains(chargeListItem))
            {
                ListCharges.Remove(chargeListItem);
            }
        }
    }

    /// <summary>
    /// List entry for one charge in the chart; its identity is its ChargeGuid alone, and Name and
    /// IsVisible take no part in equality.
    /// </summary>
    public class ChargeListItem
    {
        public string ChargeGuid { get; set; }

        public bool IsVisible { get; set; }

        public string Name { get; set; }

        public override bool Equals(object obj)
        {
            ChargeListItem c = obj as ChargeListItem;
            if (c == null)
            {
                return false;
            }

            return ChargeGuid.Equals(c.ChargeGuid);
        }

        /// <summary>
        /// Derived only from ChargeGuid, so items that are equal under Equals share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return 2133646608 + EqualityComparer<string>.Default.GetHashCode(ChargeGuid);
        }
    }
}

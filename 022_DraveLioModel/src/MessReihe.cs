/*
 * Wraps one measured column of a sensor's data table as a measurement series that
 * DataContractSerializer can write and read. The constructor picks up the current unit system when
 * the app is running, stores a copy of the measurement data, and derives min, mean, maximum,
 * standard deviation, a band of five percent either side of the mean and, given enough values, box
 * plot data. It then places the sensor's y axis from the material unit. Cloning is a serialize and
 * read-back round trip, which GetCloneItems repeats to make numbered copies.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Utilities;
using LibUsbDotNet.LibUsb;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

namespace DraveLio.Model
{
    /// <summary>
    /// Klasse für die Speicherung und Verwaltung einer Messreihe.
    /// Diese Klasse ist serizalisierbar.
    /// </summary>
    [DataContract(Name = "MessReihe")]
    [KnownType(typeof(MessSettings))]
    public class MessReihe : ABrarerixMessReihe
    {
        private MessSettings m_messSettings;

        /// <summary>
        /// Ctor based on dataTable
        /// </summary>
        public MessReihe(ASensor sensor, string columnName, DataTable datatable) : base(sensor)
        {
            if (AppDataContext.BrarerixApp != null)
            {
                CurentUnitSystem = AppDataContext.MainViewModel.CurrentUsedMeasurementSystem;
            }

            // The table must be stored before the next two calls, because the statistics read
            // MesTabelle; the column name is also the key the statistics use to read each row.
            MesTabelle = GetMeasurementData(datatable, CurentUnitSystem).Copy();
            MaterialIdJsonName = columnName;
            InitializeDataStatistics(columnName);
            // Runs last and only touches the sensor, not the series data.
            HookInitializeAxisLocation();
        }

        #region Properties

        /// <summary>
        /// Guid der Messreihe
        /// </summary>
        [DataMember(Name = "Name", Order = 1)]
        public override string ChargeGuid
        {
            get { return m_name; }
            set
            {
                m_name = value;
                OnNotifyPropertyChanged(nameof(ChargeGuid));
            }
        }

        /// <summary>
        /// Kategorie der Messreihe
        /// </summary>
        public EDataEntryType DataCategory
        {
            get { return EDataEntryType.MessReihe; }
        }

        /// <summary>
        /// Id of additional project settings
        /// </summary>
        [DataMember(Name = "IdAdditonalSettings", Order = 1)]
        public int IdAdditonalSettings { get; set; }

        /// <summary>
        /// Get/set IsSelected
        /// </summary>
        [DataMember(Name = "IsSelected", Order = 1)]
        public override bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                m_IsSelected = value;
                OnNotifyPropertyChanged(nameof(IsSelected));
            }
        }

        /// <summary>
        /// Spezifische Messeinstellungen dieser Messreihe
        /// </summary>
        [DataMember(Name = "MessSettings", Order = 1)]
        public MessSettings MessSettings
        {
            get { return m_messSettings; }
            set
            {
                m_messSettings = value;
                OnNotifyPropertyChanged(nameof(MessSettings));
            }
        }

        #endregion Properties

        /// <summary>
        /// Clones the object
        /// </summary>
        public object Clone()
        {
            // Returns a separate object built from the serialized members, not a member-by-member
            // copy.
            return DeepClone(this);
        }

        /// <summary>
        /// Löscht alle Messpunkte
        /// </summary>
        public void DeleteAllMessPoints()
        {
            MesTabelle.Clear();
        }

        /// <summary>
        /// Returns a list with cloned items of the existing chart
        /// </summary>
        public List<MessReihe> GetCloneItems(int number)
        {
            List<MessReihe> list = new List<MessReihe>();
            // With number 0 or 1 no copies are made, since the loop below yields number minus one
            // clones.
            if (number <= 1)
            {
                return list;
            }

            for (int i = 1; i < number; i++)
            {
                // For ChargeGuid "A" and number 3 this yields "A(1)" and "A(2)".
                string newchargeGUID = ChargeGuid + "(" + i + ")";
                MessReihe cloneItem = Clone() as MessReihe;
                cloneItem.IsSelected = IsSelected;
                cloneItem.ChargeGuid = newchargeGUID;
                list.Add(cloneItem);
            }
            return list;
        }

        /// <summary>
        /// Tiefes Clonen der Instanz
        /// </summary>
        private MessReihe DeepClone(MessReihe messreihe)
        {
            DataContractSerializer ser = new DataContractSerializer(typeof(MessReihe));

            MemoryStream stream = new MemoryStream();
            ser.WriteObject(stream, messreihe);

            stream.Position = 0;
            MessReihe clone = (MessReihe)ser.ReadObject(stream);
            // Every clone takes this instance's GUID, so clones from GetCloneItems share it and
            // differ only by ChargeGuid.
            clone.GUID = this.GUID;
            return clone;
        }

        /// <summary>
        /// Maps the material unit, compared in upper case, to a y axis side: °C and °F go left, %
        /// and %RH go right, MBAR goes bottom and AW goes bottom right. An empty or unknown unit
        /// gives NotSet, and a missing sensor or material leaves the axis untouched.
        /// </summary>
        private void HookInitializeAxisLocation()
        {
            if (Sensor is null || Sensor.Material is null)
            {
                return;
            }

            if (string.IsNullOrEmpty(Sensor.Material.Unit))
            {
                Sensor.SetSensorYAxisLocation(EYAxisLocation.NotSet);
                return;
            }

            if (Sensor.Material.Unit.ToUpper().Equals("°C") || Sensor.Material.Unit.ToUpper().Equals("°F"))
            {
                Sensor.SetSensorYAxisLocation(EYAxisLocation.Left);
                return;
            }

            if (Sensor.Material.Unit.ToUpper().Equals("%") || Sensor.Material.Unit.ToUpper().Equals("%RH"))
            {
                Sensor.SetSensorYAxisLocation(EYAxisLocation.Right);
                return;
            }

            if (Sensor.Material.Unit.ToUpper().Equals("MBAR"))
            {
                Sensor.SetSensorYAxisLocation(EYAxisLocation.Bottom);
                return;
            }

            if (Sensor.Material.Unit.ToUpper().Equals("AW"))
            {
                Sensor.SetSensorYAxisLocation(EYAxisLocation.BottomRight);
                return;
            }

            Sensor.SetSensorYAxisLocation(EYAxisLocation.NotSet);
        }

        private void InitializeDataStatistics(string columnName)
        {
            try
            {
                var convertedGroup = new List<double>(MesTabelle.Rows.Count);
                // convert the values
                if (MesTabelle == null || MesTabelle.Rows.Count <= 0)
                {
                    return;
                }

                int validItems = 0;
                // Values are gathered in row order, one per row, from the named column.
                foreach (DataRow row in MesTabelle.Rows)
                {
                    var data = row[columnName];

                    if (data != null)
                    {
                        // Only cells boxed as float count, so DBNull cells and any other stored
                        // type such as double are skipped. A column with no float cells produces
                        // no statistics at all.
                        if (data.GetType() == typeof(float))
                        {
                            var cint = (float)data;
                            validItems++;
                            convertedGroup.Add(cint);
                        }
                    }
                }

                // Check if at least one value was found.
                if (convertedGroup.Count == 0)
                {
                    // With no values, Statistics, StripLines and BoxPlotDaten keep whatever they
                    // held before.
                    return;
                }

                // Define normal distribution
                var minVal = convertedGroup.Minimum();
                var meanVal = convertedGroup.Mean();
                var maxVal = convertedGroup.Maximum();

                var standardDeviation = convertedGroup.StandardDeviation();

                this.Statistics = new DraveLio.Interfaces.V1.Model.StatisticsData(minVal, meanVal, maxVal, standardDeviation);

                // Calculate strip lines
                var offSet = 0.05 * meanVal;

                // The offset takes the sign of the mean, so both branches keep FromValue below
                // ToValue. A mean of 20 gives 19 to 21, a mean of -20 gives -21 to -19, and a mean
                // of 0 gives a band of zero width at 0.
                if (meanVal > 0)
                {
                    this.StripLines.FromValue = (float)(meanVal - offSet);
                    this.StripLines.ToValue = (float)(meanVal + offSet);
                }
                else
                {
                    this.StripLines.FromValue = (float)(meanVal + offSet);
                    this.StripLines.ToValue = (float)(meanVal - offSet);
                }

                // A failure here is logged on its own, so the statistics and strip lines already
                // set are kept.
                try
                {
                    // With fewer than 10 values the box plot data is left unchanged.
                    if (convertedGroup.Count >= 10)
                    {
                        MessDaten.DescriptiveStatistics ds = new MessDaten.DescriptiveStatistics(convertedGroup.ToArray());
                        ds.Analyze();
                        //Calc BoxPlotData
                        BoxPlotDaten = new MessDaten.BoxPlotDaten(ds.Result.Min, ds.Result.Max, ds.Result.Mean, ds.Result.Median, ds.Result.FirstQuartile, ds.Result.ThirdQuartile, ds.Result.FirstQuartile, ds.Result.ThirdQuartile);
                    }
                }
                catch (Exception ex)
                {
                    Interfaces.V1.BrarerixLogger.LogBook.LogEntry("BoxPlotCalculation()", ex, "");
                }
            }
            catch (Exception ex)
            {
                // Any other failure is logged and swallowed, so the constructor still goes on to
                // set the axis location.
                Interfaces.V1.BrarerixLogger.LogBook.LogEntry("InitializeDataStatistics()", ex, "");
            }
        }

        /// <summary>
        /// Deserialization does not run the constructor, and this hook is empty, so a deserialized
        /// instance, including every clone, does not recompute its statistics or axis location.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext sc)
        {
        }
    }
}

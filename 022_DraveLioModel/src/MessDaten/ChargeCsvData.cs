/*
 * Turns a CSV-derived DataTable of measurements into one measurement series per material and hands
 * them, with paging and header text, to the UI through notifying properties. Each material ID
 * found in the left (matIDL) or right (matIDR) columns yields a MessReihe built from a filtered
 * sub-table, a sensor derived from the material catalogue, and settings from the JSON charge
 * config. The series list is sorted by the sensor's Y-axis location and then split into pages of
 * 5000 rows. ListeMessReihen loads lazily whenever the list is empty, so ClearListMessReihen
 * stashes the current series and the next read rebuilds the list, copying visibility and selection
 * back from equal stashed series. Page choice flows from SelectedStartEndIndex into CurrentPage,
 * which formats the chosen StartEndPoints range.
 */
using DraveLio.Core.Resources;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Model;
using DraveLio.Model.Projects.BlueDevices;
using DraveLio.Model.Sensors;
using DraveLio.Model.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;

namespace DraveLio.Model.MessDaten
{
    /// <summary>
    /// Data contract name and namespace fix the serialized identity of this type, so changing them
    /// can stop previously serialized data from being read.
    /// </summary>
    [DataContractAttribute(Name = "BrarerixChargeCSVDataType", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model.MessDaten")]
    public class ChargeCsvData : AbstractChargeData
    {
        /// <summary>
        /// Raw measurement table that every extraction method reads; the two-argument constructor
        /// replaces it.
        /// </summary>
        protected DataTable _dataTable = new DataTable();

        protected ABrarerixMessReihe _selectedBoxPlotMessReihe;

        /// <summary>
        /// Materials of alternated sensors removed from the series list during a load; entries are
        /// appended on each load and never cleared in this class.
        /// </summary>
        protected List<ABrarerixMaterial> listAlternatedMaterialIds = new List<ABrarerixMaterial>();

        protected MaterialMultipleList materialMultipleList;

        protected ABrarerixMessReihe selectedMessReihe;

        protected List<ABrarerixMessReihe> m_listeMessReihe = new List<ABrarerixMessReihe>();

        /// <summary>
        /// Series stashed by ClearListMessReihen so the next load can copy IsVisible and IsSelected
        /// onto equal new series; emptied at the end of each load.
        /// </summary>
        protected List<ABrarerixMessReihe> m_ListPreviouslySetMessReihenSettings = new List<ABrarerixMessReihe>();
        private string m_CurrentPage = "";
        private int m_SelectedStartEndIndex;
        private string m_TooltipCurrentPage;
        /// <summary>
        /// Rows per page for StartEndPoints; see InitiliazeStartEndIndexes for how a remainder is
        /// merged or split off.
        /// </summary>
        private int MAX_DATA_POINTS = 5000;

        public BoxPlotChartModel BoxPlotChartModel { get; set; } = new BoxPlotChartModel();

        public string CurrentPage
        {
            get
            {
                return m_CurrentPage;
            }
            // The assigned value is ignored: the text is rebuilt from SelectedStartEndIndex and
            // its StartEndPoints range, e.g. index 1 of three pages covering [5000, 10000) gives
            // "<TextCurrentPage> 2/3   -  [5000 ... 10000[ ". With no pages the previous text
            // stays, but the change is still announced.
            set
            {
                int maxStartEndPoints = StartEndPoints.Count;
                try
                {
                    if (StartEndPoints.Count > 0)
                    {
                        var index = SelectedStartEndIndex;
                        StartEndIndexes startEnd = StartEndPoints[index];
                        int start = startEnd.StartIndex;
                        int end = startEnd.EndIndex;
                        m_CurrentPage = string.Format("{0} {1}/{2}   -  [{3} ... {4}[ ",
                            DraveLio.Core.Resources.Resources.TextCurrentPage,
                            SelectedStartEndIndex + 1,
                            maxStartEndPoints,
                             start,
                             end);
                    }
                }
                catch (Exception)
                {
                    // Reached when SelectedStartEndIndex has no entry in StartEndPoints; the text
                    // then shows only the page counter.
                    m_CurrentPage = string.Format("{0} {1}/{2}",
                            DraveLio.Core.Resources.Resources.TextCurrentPage,
                            SelectedStartEndIndex + 1,
                            maxStartEndPoints);
                }

                OnNotifyPropertyChanged("CurrentPage");
            }
        }

        public virtual DataTable DataTable
        {
            get
            {
                return _dataTable;
            }

            private set
            {
                _dataTable = value;
            }
        }

        public string FileNameAbsolut { get; set; }

        public bool IsCsvDataNotEmpty
        {
            get
            {
                // With no table, count is null, and comparing null with 0 is false, so a missing
                // table reports as empty.
                var count = DataTable?.Rows?.Count;
                if (count > 0)
                {
                    return true;
                }
                return false;
            }
        }

        public List<ABrarerixMaterial> ListAlternatedMaterialIds
        {
            get { return listAlternatedMaterialIds; }
            set { listAlternatedMaterialIds = value; }
        }

        public List<ABrarerixMessReihe> ListeMessReihen
        {
            get
            {
                // Any read with an empty list triggers a full rebuild, so data with no material
                // columns is rescanned on every read.
                if (m_listeMessReihe.Count == 0)
                {
                    LoadUpdateListeOfMeasurements();
                }
                return m_listeMessReihe;
            }
            private set
            {
                m_listeMessReihe = value;
                OnNotifyPropertyChanged("ListeMessReihen");
            }
        }

        public MaterialMultipleList MaterialMultipleList
        {
            get { return materialMultipleList; }
            set { materialMultipleList = value; }
        }

        public bool MessDataPointsLess { get; private set; }

        public ABrarerixMessReihe SelectedBoxPlotMessReihe
        {
            get
            {
                return _selectedBoxPlotMessReihe;
            }
            set
            {
                _selectedBoxPlotMessReihe = value;
                OnNotifyPropertyChanged("SelectedBoxPlotMessReihe");
            }
        }

        public ABrarerixMessReihe SelectedMessReihe
        {
            get { return selectedMessReihe; }
            set { selectedMessReihe = value; }
        }

        public int SelectedStartEndIndex
        {
            get
            {
                return m_SelectedStartEndIndex;
            }
            set
            {
                m_SelectedStartEndIndex = value;
                OnNotifyPropertyChanged("SelectedStartEndIndex");
                // Assigning CurrentPage makes it recompute its text for the new index; the string
                // itself is discarded.
                CurrentPage = "update";
            }
        }

        /// <summary>
        /// Maps a 0-based page number to its row range; filled by InitiliazeStartEndIndexes and
        /// read by both page-text properties.
        /// </summary>
        public Dictionary<int, StartEndIndexes> StartEndPoints { get; set; } = new Dictionary<int, StartEndIndexes>();

        public string TextAdditionalDefaultPressureValue { get; set; } = "";

        public string TooltipCurrentPage
        {
            get
            {
                // Formats TextPaginationNotationDescription with four arguments: the counter such
                // as "2/3", the bracketed range text, and the raw start and end. With no pages it
                // returns the last computed tooltip, or null if none was ever computed.
                int maxStartEndPoints = StartEndPoints.Count;

                try
                {
                    if (StartEndPoints.Count > 0)
                    {
                        var index = SelectedStartEndIndex;
                        StartEndIndexes startEnd = StartEndPoints[index];
                        int start = startEnd.StartIndex;
                        int end = startEnd.EndIndex;
                        string visibleStartEndIndex = String.Format("{0}/{1}", SelectedStartEndIndex + 1, maxStartEndPoints);
                        string visibleStartEndMetadata = String.Format("[{0} ... {1}[ ",
                             start,
                             end);

                        m_TooltipCurrentPage =
                            String.Format(
                            DraveLio.Core.Resources.Resources.TextPaginationNotationDescription,
                            visibleStartEndIndex,
                             visibleStartEndMetadata, start,
                             end);
                    }
                }
                catch (Exception)
                {
                    m_CurrentPage = string.Format("{0} {1}/{2}",
                            DraveLio.Core.Resources.Resources.TextCurrentPage,
                            SelectedStartEndIndex + 1, maxStartEndPoints);
                }

                return m_TooltipCurrentPage;
            }
            // The value is ignored; assigning only raises the notification so bindings read the
            // getter again.
            set
            {
                OnNotifyPropertyChanged("TooltipCurrentPage");
            }
        }

        /// <summary>
        /// Creates an object with sensors but no table; the series list is built only on the first
        /// read of ListeMessReihen.
        /// </summary>
        public ChargeCsvData(AJsonChargeConfig aJsonChargeConfig, ASensor leftscreen, ASensor rightscreen, DateTime m_CreationDate)
        {
            JsonConfig = aJsonChargeConfig;
            m_sensorFirstMessKanal = leftscreen;
            m_sensorSecondMessKanal = rightscreen;
            this.m_CreationDate = m_CreationDate;
        }

        public ChargeCsvData(AJsonChargeConfig jsonconfig, DataTable datatablecsv)
        {
            JsonConfig = jsonconfig;
            // The table must be set first because both the date extraction and the series load
            // read DataTable.
            DataTable = datatablecsv;
            ExtractStartAndEndDateTime();
            LoadUpdateListeOfMeasurements();
        }

        protected ChargeCsvData()
        {
        }

        /// <summary>
        /// Static variant for any table: collects the creationDate of every row and returns the
        /// earliest and latest. With no rows or no creationDate column, Min throws on the empty
        /// list; the exception is logged and both outputs stay null, as they do when a cell is not
        /// a DateTime.
        /// </summary>
        public static void ExtractStartAndEndDateTimeFromDatatable(DataTable dataTable, out DateTime? startDateTime, out DateTime? endDateTime)
        {
            startDateTime = null;
            endDateTime = null;

            try
            {
                List<DateTime> listCreateDates = new List<DateTime>();
                foreach (DataRow row in dataTable.Rows)
                {
                    foreach (DataColumn column in dataTable.Columns)
                    {
                        if (column.ColumnName.Equals("creationDate"))
                        {
                            listCreateDates.Add((DateTime)row["creationDate"]);
                        }
                    }
                }
                startDateTime = listCreateDates.Min();
                endDateTime = listCreateDates.Max();
            }
            catch (Exception ex)
            {
                DraveLio.Interfaces.V1.BrarerixLogger.LogBook.LogEntry("ExtractFromDatatable(101)", ex, "");
            }
        }

        public override object Clone()
        {
            // MemberwiseClone is shallow, so the copy shares the DataTable, the series lists and
            // StartEndPoints with the original.
            return this.MemberwiseClone();
        }

        public string GetDataTableHeader()
        {
            // Blue-series configs get a fixed header; any other config needs StartDateTime and
            // EndDateTime to have values, since reading Value on an empty nullable throws.
            if (JsonConfig is JsonBlueSeriesChargeConfig)
            {
                return DraveLio.Core.Resources.Resources.TextMeasurementDataGeneratedHeader;
            }
            else
            {
                var startDtTmeValue = StartDateTime.Value.ToString();
                var endDtTimeValue = EndDateTime.Value.ToString();
                var headerTxt = String.Format(DraveLio.Core.Resources.Resources.TextHeaderMeasurementDataTitle, startDtTmeValue, endDtTimeValue);
                return headerTxt;
            }
        }

        public string GetEndDateTime(IBrarerixProject project)
        {
            // Returns "-" when there is no end time, no project, or a blue-series project;
            // otherwise the time in the current culture's default format.
            if (!EndDateTime.HasValue || project == null)
            {
                return "-";
            }

            if (project is ABlueSeriesProject)
            {
                return "-";
            }
            else
            {
                return EndDateTime.Value.ToString();
            }
        }

        /// <summary>
        /// Walks rows in table order and returns the columnIndex of the first row whose
        /// creationDate is at or after the given time; rows at 10:00, 10:05 and 10:10 with input
        /// 10:03 give the 10:05 row. A null input, no match, or a logged read failure all yield an
        /// empty string.
        /// </summary>
        public string GetInterpolatedIndexFromDateTime(DateTime? currentDateTime)
        {
            if (!currentDateTime.HasValue)
            {
                return string.Empty;
            }

            try
            {
                foreach (DataRow row in DataTable.Rows)
                {
                    foreach (DataColumn column in DataTable.Columns)
                    {
                        if (column.ColumnName.Equals("creationDate"))
                        {
                            // Because columnIndex is read before the date comparison, a table
                            // without that column fails on the first row and ends in the log.
                            int columnIndex = (int)row["columnIndex"];

                            if ((DateTime)row["creationDate"] >= currentDateTime.Value)
                            {
                                return columnIndex.ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DraveLio.Interfaces.V1.BrarerixLogger.LogBook.LogEntry("start_end_time(2020(CAC40)", ex, "");
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds fresh series for one side, one per material ID in that side's columns; they are
        /// new objects, not the cached ListeMessReihen entries, and carry no restored visibility or
        /// selection.
        /// </summary>
        public List<ABrarerixMessReihe> GetListeOfMeasurements(ESensorSide sensorSide)
        {
            List<ABrarerixMessReihe> listeMessReihe = new List<ABrarerixMessReihe>();

            string columnNameToFind = "matIDL";

            if (sensorSide == ESensorSide.Right)
            {
                columnNameToFind = "matIDR";
            }

            List<string> listMatColumnNamesFound = new List<string>();
            List<int> listMatIdItems = ModelUtilities.GetListMaterialIdsOnRelatedPanelSide(columnNameToFind, DataTable, out listMatColumnNamesFound);

            foreach (int currentMatId in listMatIdItems)
            {
                List<ABrarerixMessReihe> messreihes = GetListeOfMeasurementsByMaterialId(currentMatId, sensorSide);
                if (messreihes.Count > 0)
                {
                    messreihes.ForEach((ItemMessReihe) =>
                    {
                       listeMessReihe.Add(ItemMessReihe);
                    });
                }
            }

            return listeMessReihe;
        }

        public ObservableCollection<ASensor> GetListeOfSensorsOnGivenPosition(ESensorSide sensorSide)
        {
            ObservableCollection<ASensor> sensorList = new ObservableCollection<ASensor>();
            // Each call builds new series, so the sensors returned are new instances rather than
            // those held by ListeMessReihen.
            List<ABrarerixMessReihe> listMsg = GetListeOfMeasurements(sensorSide);
            foreach (ABrarerixMessReihe eMsg in listMsg)
            {
                sensorList.Add(eMsg.Sensor);
            }

            return sensorList;
        }

        public List<MaterialAndSensorSide> GetNumberOfSingleAllMaterialIdsBothLeftAndRightPanelSide()
        {
            List<MaterialAndSensorSide> listMaterialsIds = new List<MaterialAndSensorSide>();

            List<string> listMatColumnNamesFound = new List<string>();

            // Left IDs are added before right IDs; the later sort by Y-axis location is stable, so
            // series with equal location keep left before right.
            List<int> listMatIdItemsLeft = ModelUtilities.GetListMaterialIdsOnRelatedPanelSide("matIDL", DataTable, out listMatColumnNamesFound);

            listMatIdItemsLeft.ForEach(item =>
            {
                MaterialAndSensorSide materialsOnSensorSide = new MaterialAndSensorSide
                {
                    MaterialId = item,
                    SensorSide = ESensorSide.Left
                };
                listMaterialsIds.Add(materialsOnSensorSide);
            });

            List<int> listMatIdItemsRight = ModelUtilities.GetListMaterialIdsOnRelatedPanelSide("matIDR", DataTable, out listMatColumnNamesFound);

            listMatIdItemsRight.ForEach(item =>
            {
                MaterialAndSensorSide materialsOnSensorSide = new MaterialAndSensorSide
                {
                    MaterialId = item,
                    SensorSide = ESensorSide.Right
                };
                listMaterialsIds.Add(materialsOnSensorSide);
            });

            return listMaterialsIds;
        }

        public List<int> GetNumberOfSingleMaterialIDOnGivenPanelSide(ESensorSide sensorSide)
        {
            // Column name prefix chosen by side; any side other than Right falls back to the left
            // columns.
            string columnName = "matIDL";
            if (sensorSide == ESensorSide.Right)
            {
                columnName = "matIDR";
            }

            List<string> listMatColumnNamesFound = new List<string>();

            return ModelUtilities.GetListMaterialIdsOnRelatedPanelSide(columnName, DataTable, out listMatColumnNamesFound);
        }

        public string GetStartDateTime(IBrarerixProject project)
        {
            // Returns "-" when there is no start time, no project, or a blue-series project;
            // otherwise the time in the current culture's default format.
            if (!StartDateTime.HasValue || project == null)
            {
                return "-";
            }

            if (project is ABlueSeriesProject)
            {
                return "-";
            }
            else
            {
                return StartDateTime.Value.ToString();
            }
        }

        public string GetWertigkeitLeftSensors()
        {
            // Summarises left-side series: material IDs each marked with "*" inside parentheses,
            // then the distinct units in brackets. For left materials 12 and 40, both with unit
            // "%", the result is " (12*, 40*)  [ %]"; with no left series it is " () ". Reading
            // ListeMessReihen may trigger a load.
            string stringRes = "";

            List<string> listValues = new List<string>();
            List<int> listOfMaterials = new List<int>();
            foreach (ABrarerixMessReihe group in ListeMessReihen)
            {
                if (group.Sensor.SensorLocation == ESensorSide.Left)
                {
                    listValues.Add(group.Sensor.Material.Unit);
                    listOfMaterials.Add(group.Sensor.Material.Id);
                }
            }

            var listValuesDistinct = listValues.Distinct().ToList();

            for (int i = 0; i < listValuesDistinct.Count; i++)
            {
                stringRes = stringRes + ", " + listValuesDistinct[i];
            }

            string omittedString = "";
            for (int i = 0; i < listOfMaterials.Count; i++)
            {
                if (i < listOfMaterials.Count - 1)
                {
                    omittedString = omittedString + listOfMaterials[i] + "*, ";
                }
                else if (i == listOfMaterials.Count - 1)
                {
                    omittedString = omittedString + listOfMaterials[i] + "*";
                }
            }
            omittedString = " (" + omittedString + ") ";

            if (stringRes.Length > 0)
            {
                // Drops the comma of the leading ", " separator; the space after it stays.
                stringRes = stringRes.Substring(1);
                stringRes = " [" + stringRes + "]";
            }

            stringRes = omittedString + stringRes;

            return stringRes;
        }

        public void InitializeSelectedMessReihe()
        {
            // Keeps an existing choice; otherwise picks the first series, which after a load is
            // the one with the lowest Y-axis location.
            if (SelectedMessReihe == null)
            {
                if (ListeMessReihen.Count > 0)
                {
                    SelectedMessReihe = ListeMessReihen[0];
                }
            }
        }

        public void SetBoxPlotSelectedItem(BoxPlotComboItem selectedItem)
        {
            // A null item leaves the current box-plot selection unchanged; otherwise the first
            // series with a matching material ID wins, and no match clears the selection.
            if (selectedItem == null)
            {
                return;
            }

            bool has = false;
            foreach (ABrarerixMessReihe item in ListeMessReihen)
            {
                // Series whose sensor has no material are skipped.
                if (item.Sensor.Material != null)
                {
                    if (item.Sensor.Material.Id == selectedItem.MaterialId)
                    {
                        SelectedBoxPlotMessReihe = item;
                        has = true;
                        break;
                    }
                }
            }

            if (!has)
            {
                SelectedBoxPlotMessReihe = null;
            }
        }

        public void SetSelectedMessReiheByIndex(int index)
        {
            if (ListeMessReihen == null)
            {
                return;
            }

            int maxval = ListeMessReihen.Count;
            // Indexes at or beyond the list length are ignored; the index is expected to be
            // non-negative.
            if (index < maxval)
            {
                SelectedMessReihe = ListeMessReihen[index];
            }
        }

        public void UpdateIsSelectedHistogram()
        {
            // Ensures at least one series without a special material ID is marked for the
            // histogram by marking the first such series when none is. Existing marks are never
            // cleared, and the cached list is used directly without triggering a load.
            bool has = false;
            foreach (ABrarerixMessReihe item in m_listeMessReihe)
            {
                if (item.IsSelectedHistogram && !item.Sensor.Material.IsSpecialMaterialId())
                {
                    has = true;
                    break;
                }
            }
            if (!has && m_listeMessReihe.Count > 0)
            {
                foreach (ABrarerixMessReihe item in m_listeMessReihe)
                {
                    if (!item.Sensor.Material.IsSpecialMaterialId())
                    {
                        item.IsSelectedHistogram = true;
                        break;
                    }
                }
            }
        }

        public static string GetMaterialNameFromMatId(DataColumn column, out BrarerixMaterial material)
        {
            // Builds the display header for a CSV column and returns a material through the out
            // parameter. Left columns get the prefix "(1) " and right columns "(2) ". Material
            // columns show the friendly name for the current measurement system, or else Sorte;
            // sensor columns show the serial-number label; the creationDate column shows the
            // date-time header; all others keep their caption.
            string materialPrefix = "(1) ";

            material = null;
            bool hasMaterial = column.ColumnName.StartsWith("matIDR") || column.ColumnName.StartsWith("matIDL") || column.ColumnName.StartsWith("alternated_matID");
            string matDesc = column.Caption;

            Tuple<bool, int> tupleMatIdResult = ModelUtilities.GetOrExtractMaterialId(column);
            bool isMaterialIdValid = tupleMatIdResult.Item1;
            int materialId = tupleMatIdResult.Item2;

            bool hasSensor = column.ColumnName.StartsWith("sensorIDR") || matDesc.StartsWith("sensorIDL");
            bool hasDateTime = column.ColumnName.StartsWith("creationDate");

            if (hasMaterial && isMaterialIdValid)
            {
                if (column.ColumnName.StartsWith("matIDR"))
                {
                    materialPrefix = "(2) ";
                }

                // The material catalogue is loaded from saved resources on every call.
                ObservableCollection<BrarerixMaterial> listOfMaterials = BrarerixHolzListe.LoadXmlDataSavedResources();

                material = listOfMaterials.Where(elem => elem.Id == materialId).FirstOrDefault();
                if (material != null)
                {
                    var friendlyNameLayerLabel = material.GetFriendlySeriesNameByGivenSensor(AppDataContext.MainViewModel.CurrentUsedMeasurementSystem);
                    if (!String.IsNullOrEmpty(friendlyNameLayerLabel))
                    {
                        matDesc = friendlyNameLayerLabel;
                    }
                    else
                    {
                        matDesc = material.Sorte;
                    }
                }
                else
                {
                    // At this point material is null, so no unit is appended for id 109.
                    if (materialId == 108 || materialId == 109)
                    {
                        // Used only when the catalogue has no entry for ID 108 or 109; the label
                        // is the CompensationWert name that matches the ID.
                        string cmpLabel = "";
                        if (materialId == (int)CompensationWert.IRG_Comp)
                        {
                            cmpLabel = CompensationWert.IRG_Comp.ToString();
                        }
                        else
                        {
                            cmpLabel = CompensationWert.IRK_Comp.ToString();
                        }

                        matDesc = materialPrefix + "Temp. Comp. - " + cmpLabel + " [" + materialId + "] - ";

                        if (materialId == 109)
                        {
                            string unitString = "";

                            if (materialId == (int)CompensationWert.IRG_Comp)
                            {
                                unitString = CompensationWert.IRG_Comp.ToString();
                            }
                            else
                            {
                                unitString = CompensationWert.IRK_Comp.ToString();
                            }

                            matDesc = materialPrefix + "Temp. Comp. - " + unitString + " [" + materialId + "] - " + material?.Unit;
                        }
                    }
                }
            }
            else if (!hasMaterial && isMaterialIdValid)
            {
                if (column.ColumnName.StartsWith("sensorIDR"))
                {
                    materialPrefix = "(2) ";
                }

                if (hasSensor)
                {
                    matDesc = materialPrefix + DraveLio.Core.Resources.Resources.TextLabelSensorSerialNumber;
                }
            }
            else if (hasDateTime)
            {
                matDesc = DraveLio.Core.Resources.Resources.TextDataGridColumnHeaderDateTime;
            }
            // Placeholder so the out value is never null: it carries whatever ID
            // GetOrExtractMaterialId returned, even one flagged invalid, and the column name as
            // Sorte.
            if (material == null)
            {
                material = new BrarerixMaterial();
                material.Id = materialId;
                material.Sorte = column.ColumnName;
            }
            return matDesc;
        }

        public void ClearListMessReihen()
        {
            // Stashes the current series before clearing, so the next ListeMessReihen read, which
            // reloads because the list is now empty, can restore their IsVisible and IsSelected
            // states.
            foreach (ABrarerixMessReihe item in m_listeMessReihe)
            {
                m_ListPreviouslySetMessReihenSettings.Add(item);
            }
            if (m_listeMessReihe != null)
                m_listeMessReihe.Clear();
        }

        private void ExtractStartAndEndDateTime()
        {
            try
            {
                List<DateTime> listCreateDates = new List<DateTime>();
                foreach (DataRow row in DataTable.Rows)
                {
                    foreach (DataColumn column in DataTable.Columns)
                    {
                        if (column.ColumnName.Equals("creationDate"))
                        {
                            listCreateDates.Add((DateTime)row["creationDate"]);
                        }
                    }
                }
                // Unlike the static variant, the empty list is checked, so startDateTime and
                // endDateTime keep their previous values when the table has no creationDate
                // values.
                if (listCreateDates.Count > 0)
                {
                    startDateTime = listCreateDates.Min();
                    endDateTime = listCreateDates.Max();
                }
            }
            catch (Exception ex)
            {
                DraveLio.Interfaces.V1.BrarerixLogger.LogBook.LogEntry("start_end_time(2020(CAC40)", ex, "");
            }
        }

        /// <summary>
        /// Find old measurement after update list of messreihen.. check if was previouisly visible and selected the associated spectrum
        /// and restore this enabled/disabled state for current messreihe
        /// </summary>
        /// <param name="item">an existing messreihe instance to find it via equals..</param>
        /// <returns>null or existing messreihe whjich was previouisly set visible/selected!</returns>
        private ABrarerixMessReihe FindOldMessReiheFromListe(ABrarerixMessReihe item)
        {
            ABrarerixMessReihe getMessReihe = null;
            foreach (ABrarerixMessReihe messreihe in m_ListPreviouslySetMessReihenSettings)
            {
                try
                {
                    // Matching relies on the series' Equals; an exception from one comparison is
                    // logged and the search continues with the next stashed series.
                    if (messreihe.Equals(item))
                    {
                        return messreihe;
                    }
                }
                catch (Exception ex)
                {
                    DraveLio.Interfaces.V1.BrarerixLogger.LogBook.LogEntry("messreihe-equals(2020(CAC40)", ex, "");
                }
            }
            return getMessReihe;
        }

        private List<ABrarerixMessReihe> GetListeOfMeasurementsByMaterialId(int materialId, DraveLio.Interfaces.V1.Enums.ESensorSide sensorSide)
        {
            // Always returns exactly one series for the given material and side. The sub-table and
            // its text come from ModelUtilities and the sensor type from the material. Air-flow
            // and temperature-compensation settings come from JsonConfig, so JsonConfig must be
            // set before this runs.
            ABrarerixMaterial brarerixMaterialItem = BrarerixHolzListe.GetMaterialObjectByMaterialId(materialId);

            List<ABrarerixMessReihe> listeOfMyMessReihen = new List<ABrarerixMessReihe>();

            string measurementTableContent = "";

            DataTable messDataTable = ModelUtilities.GetListMaterialIdsOnRelatedPanelSide(materialId, DataTable, sensorSide, out measurementTableContent);

            ASensor messSensor = null;

            ConverterESondeTypeToSensorObject converterToSensObject = new ConverterESondeTypeToSensorObject();

            messSensor = converterToSensObject.ConvertSensorEnumToObject(brarerixMaterialItem, sensorSide);
            messSensor.Material = brarerixMaterialItem;

            messSensor.SetSensorLocation(sensorSide);

            DataExtractionHelper.OnExtractSensorAirFlowProperties(JsonConfig, messSensor);
            DataExtractionHelper.OnExtractTemperatureCompensation(JsonConfig, messSensor);

            ABrarerixMessReihe tmpMsgRe = new MessReihe(messSensor, measurementTableContent, messDataTable);

            listeOfMyMessReihen.Add(tmpMsgRe);

            return listeOfMyMessReihen;
        }

        private void InitiliazeStartEndIndexes()
        {
            if (m_listeMessReihe.Count < 1) return;

            // Only the first series' row count is used to split the data into half-open pages of
            // MAX_DATA_POINTS rows.
            int maxDataPoints = m_listeMessReihe[0].MesTabelle.Rows.Count;

            // With 12,200 rows, mult is 2, giving [0,5000) and [5000,10000); the 2,200-row
            // remainder exceeds 300 and becomes a third page [10000,12200). With 10,250 rows, the
            // 250-row remainder is merged, so the second page becomes [5000,10250).
            int mult = maxDataPoints / MAX_DATA_POINTS;

            // Fewer than 5000 rows gives one page over all rows (zero rows gives [0,0)) and sets
            // MessDataPointsLess, which nothing here resets to false.
            if (mult < 1)
            {
                var startEndIndex = new StartEndIndexes
                {
                    StartIndex = 0,
                    EndIndex = maxDataPoints
                };
                int value = 0;
                if (!StartEndPoints.ContainsKey(value))
                {
                    StartEndPoints.Add(value, startEndIndex);
                }
                MessDataPointsLess = true;
                return;
            }

            int start = 0, step = 0, end = 0;

            for (int i = 0; i < mult; i++)
            {
                start = i * MAX_DATA_POINTS;
                end = (i + 1) * MAX_DATA_POINTS;
                var startEndIndex = new StartEndIndexes
                {
                    StartIndex = start,
                    EndIndex = end
                };
                // Existing keys are kept, so a rerun does not overwrite pages already in the
                // dictionary.
                if (!StartEndPoints.ContainsKey(step))
                {
                    StartEndPoints.Add(step, startEndIndex);
                }
                ++step;
            }

            if ((maxDataPoints - end) <= 300)
            {
                end = maxDataPoints;
                // Edits the last page in place, even when it was added by an earlier run.
                StartEndPoints[step - 1].EndIndex = end;
            }

            if (end < maxDataPoints)
            {
                var startEndIndex = new StartEndIndexes
                {
                    StartIndex = end,
                    EndIndex = maxDataPoints
                };
                if (!StartEndPoints.ContainsKey(step))
                {
                    StartEndPoints.Add(step, startEndIndex);
                }
                ++step;
            }
        }

        private void LoadUpdateListeOfMeasurements()
        {
            // Appends to m_listeMessReihe without clearing it first, so it expects the empty list
            // that the constructor and the lazy getter provide.
            var list = GetNumberOfSingleAllMaterialIdsBothLeftAndRightPanelSide();
            foreach (var item in list)
            {
                var columnIndiciesByMatIds = JsonConfig.columns;

                var rowIndiciesByMatIds = JsonConfig.rows;

                List<ABrarerixMessReihe> messreihes = GetListeOfMeasurementsByMaterialId(item.MaterialId, item.SensorSide);

                if (messreihes.Count > 0)
                {
                    messreihes.ForEach((messreihe) =>
                    {
                        m_listeMessReihe.Add(messreihe);
                    });
                }
            }

            //weil es von dem ListeMessReihen bei manchen/nicht alle Methods sortiert wurde, hier lokal eine weitere sortierte List erzeugt
            #region sortedByYLocation

            List<ABrarerixMessReihe> listMessReihenSortedByYLocation = new List<ABrarerixMessReihe>();

            //add by group item into list collection
            foreach (ABrarerixMessReihe messreihe in m_listeMessReihe)
            {
                listMessReihenSortedByYLocation.Add(messreihe);
            }

            // OrderBy is stable, so series with equal Y-axis location keep their load order.
            var dataTempSortedByYLocation = listMessReihenSortedByYLocation.OrderBy(c => c.Sensor.YAxisLocation);

            m_listeMessReihe.Clear();

            //add back sorted book by group item into original list collection
            foreach (ABrarerixMessReihe messreihe in dataTempSortedByYLocation)
            {
                ABrarerixMessReihe tmpMsgRef = FindOldMessReiheFromListe(messreihe);

                // Emission-factor series start hidden, but a matching stashed series' visibility
                // overrides this just below.
                if (messreihe?.Sensor?.Material?.IsEmissionFactor() == true)
                {
                    messreihe.IsVisible = false;
                }

                if (tmpMsgRef != null)
                {
                    //copy saved Visible state of previously messreihe to new one!
                    messreihe.IsVisible = tmpMsgRef.IsVisible;

                    //copy/set previouis visible state as active / used/ selected as well..
                    messreihe.IsSelected = tmpMsgRef.IsSelected;
                }

                //and finally store pre-select measurement in original list
                m_listeMessReihe.Add(messreihe);
            }

            #endregion sortedByYLocation

            try
            {
                // Both config dimensions being zero is the condition for preselecting the first
                // series for the histogram and for removing alternated sensors.
                bool hasNoCSVData = JsonConfig.columns == 0 && JsonConfig.rows == 0;
                int iCnt = 0;
                // Iterates over a copy so that removing from the real list does not invalidate the
                // enumerator.
                foreach (ABrarerixMessReihe item in m_listeMessReihe.ToList())
                {
                    if (iCnt == 0)
                    {
                        if (JsonConfig != null && JsonConfig.columns == 0 && JsonConfig.rows == 0)
                        {
                            item.IsSelectedHistogram = true; //default always one row collection row 1 selected as significant
                        }
                    }
                    if (item.Sensor.CheckIfAlternatedSensorB55Value(m_listeMessReihe) && hasNoCSVData)
                    {
                        m_listeMessReihe.Remove(item);
                        ListAlternatedMaterialIds.Add(item.Sensor.Material); // this item is alternated and is removed from nor original list..
                    }
                    if (item.Sensor.Material.IsSpecialMaterialId01() == true)
                    {
                        // A new holder is created for each special-material series, so the last
                        // one in sorted order is the one kept.
                        MaterialMultipleList = new MaterialMultipleList();
                        MaterialMultipleList.RefMaterial = item.Sensor.Material;
                    }
                    ++iCnt;
                }
            }
            catch (Exception ex)
            {
                DraveLio.Interfaces.V1.BrarerixLogger.LogBook.LogEntry("update_list_measurements(2020(CAC40)", ex, "");
            }
            m_ListPreviouslySetMessReihenSettings.Clear(); // clear list - entries are no more used.. (removed)
            // Pages are computed only after sorting and removals, from the first remaining series.
            InitiliazeStartEndIndexes();
        }
    }

    /// <summary>
    /// Holds related materials without duplicates, as decided by Contains and the materials'
    /// Equals, plus the reference material set during a series load.
    /// </summary>
    public class MaterialMultipleList
    {
        public List<IBrarerixMaterial> ListMaterialRlated { get; set; } = new List<IBrarerixMaterial>();

        public IBrarerixMaterial RefMaterial { get; set; }

        public void AddMaterial(IBrarerixMaterial material)
        {
            if (!ListMaterialRlated.Contains(material))
            {
                ListMaterialRlated.Add(material);
            }
        }

        public bool IsMaterialMultipleList(IBrarerixMaterial material)
        {
            foreach (IBrarerixMaterial item in ListMaterialRlated)
            {
                if (item.Equals(material))
                {
                    return true;
                }
            }
            return false;
        }

        public void RemoveMaterial(IBrarerixMaterial material)
        {
            if (ListMaterialRlated.Contains(material))
            {
                ListMaterialRlated.Remove(material);
            }
        }
    }

    /// <summary>
    /// Half-open row range [StartIndex, EndIndex) of one page; the next page starts at this
    /// EndIndex.
    /// </summary>
    public class StartEndIndexes
    {
        public int EndIndex { get; set; }

        public int StartIndex { get; set; }
    }
}

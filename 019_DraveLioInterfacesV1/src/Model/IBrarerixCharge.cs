using DraveLio.Interfaces.V1.ChartModels;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.MessDaten;
using System;
using System.Collections.ObjectModel;

namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Represents a Sensor - Charge Index key
    /// </summary>
    public interface IBrarerixCharge
    {
        /// <summary>
        /// GUID of the archive the charge belongs to.
        /// </summary>
        string ArchivedGUID { get; }

        /// <summary>
        /// Together with ChargeLoadingValue, gives the range of a loading progress.
        /// </summary>
        int ChargeLoadingMaximum
        {
            get; set;
        }

        /// <summary>
        /// This properies hold the Charge number of messdaten loaded
        /// This properies will be used while binding the ui after
        /// all IChargeDatumRecord(s) were loaded in case CH17_Calibration charges
        /// </summary>
        int ChargeLoadingValue
        {
            get; set;
        }

        /// <summary>
        /// Read-only; it grows through IncrementChargeMessDatenLoaded.
        /// </summary>
        int CountChargeMessDataLoaded { get; }

        /// <summary>
        /// Human readable format of data points counted
        /// on each charge csv file
        /// </summary>
        string FormattedDataPointsCount
        {
            get; set;
        }

        /// <summary>
        /// GUID of the charge, used by the FindChargeByGuid lookups.
        /// </summary>
        string GUID { get; set; }

        ///<summary>
        ///This property should hold teh relative path
        /// of tot the Project measurement Charge
        ///</summary>
        string ImagePath { get;
        }

        /// <summary>
        /// This is the charge related material that
        /// hold information that describe the current charge
        /// </summary>
        string ImagePathMaterial
        {
            get; set;
        }

        /// <summary>
        /// Read-only; it is changed through SetIsChargeDataLoading.
        /// </summary>
        bool IsChargeDataLoading { get; }

        /// <summary>
        /// Use for multiple delte function at charge rte list
        /// whether the charge is selected for further treatment
        /// like Delete or Event archive
        /// </summary>
        bool IsChargeSelected
        {
            get; set;
        }

        /// <summary>
        /// Set when the charge was imported from an SD card.
        /// </summary>
        bool IsImportedFromSDCard { get; set; }

        /// <summary>
        /// True if only the config file was imported with out csv measurements
        /// from SD Card to Project Directory
        /// </summary>
        bool IsImportedFromSDCardAndOnlyCONF
        {
            get; set;
        }

        /// <summary>
        /// Holds the current Measurement Modus for the Current charge
        /// self measuring
        /// </summary>
        EMeasMode MessModus
        {
            get; set;
        }

        /// <summary>
        /// Descriptors of the measurement points of the charge.
        /// </summary>
        System.Collections.Generic.List<MesspunktBeschreibung> MesspunktDescriptors { get; }

        /// <summary>
        /// holds formatted, loadescaped and well readable measurement Text
        /// for every CH17MeasModus -
        /// The charge Text Base on device text (ex. Self measuring, Calibration 1) and the charge index
        /// </summary>
        string Name
        {
            get; set;
        }

        /// <summary>
        /// This is custom Name of the charge
        /// and will be used as xTitle in Graphic charges serie
        /// </summary>
        string NameCustom
        {
            get; set;
        }

        /// <summary>
        /// Number of bins used for the charge.
        /// </summary>
        int NumberOfBins
        {
            get; set;
        }

        /// <summary>
        /// holds the UUID of the Current Measuring Project
        /// of type Guid.ToString
        /// </summary>
        string UUID
        {
            get; set;
        }

        /// <summary>
        /// Chart Menuitems that are added to specific chart instance when the
        /// charge series is selected => Single chart modus
        /// </summary>
        ObservableCollection<ChartMenuItem> ChartMenuItems
        {
            get; set;
        }

        /// <summary>
        /// Returns an object, so callers must cast the copy.
        /// </summary>
        object Clone();

        /// <summary>
        /// Deletes both the configuration and the CSV files of the charge in the given project.
        /// </summary>
        bool DeleteChargeConfigAndCsvFiles(IBrarerixProject project);

        /// <summary>
        /// The CSV path is relative and depends on the project passed in.
        /// </summary>
        string GetChargeCSVFileNameRelativ(IBrarerixProject project);

        /// <summary>
        /// Derives the charge index from the GUID.
        /// </summary>
        int GetChargeIndexBaseOnGuid();

        /// <summary>
        /// Absolute path of the charge metadata file within the given project.
        /// </summary>
        string GetChargeMetaDataFileNameAbsolut(IBrarerixProject project);

        /// <summary>
        /// Adds one to CountChargeMessDataLoaded.
        /// </summary>
        void IncrementChargeMessDatenLoaded();

        /// <summary>
        /// Counts the data points in the charge CSV using the settings and the project paths.
        /// </summary>
        void ReadCountMeasurementPoints(IAppDBSettings appDBSettings, IBrarerixProject project);

        /// <summary>
        /// Reloads the metadata of the charge images.
        /// </summary>
        void RefreshImagesMetaData();

        /// <summary>
        /// Sets ChargeLoadingValue.
        /// </summary>
        void SetChargeLoadingValue(int v);

        /// <summary>
        /// Start Charge loading operation with number of needs to
        /// to be loaded => typical use case for ChargeLoading
        /// Such a Charge having 8000 data points counted need to be loaded fromm file
        /// </summary>
        /// <param name="count"></param>
        void SetChargeStartLoadingTask(int count);

        /// <summary>
        /// Sets FormattedDataPointsCount.
        /// </summary>
        void SetFormattedDataPointsCount(string v);

        /// <summary>
        /// The only setter for IsChargeDataLoading.
        /// </summary>
        void SetIsChargeDataLoading(bool v);

        /// <summary>
        /// This is only meaningful for opened project
        /// by importing Sensors that were already populated with measurement
        /// data, the import should set this value for those two loaded
        /// sensors to True to make sure that current sensors in
        /// project for which this flag is set to true,
        /// wont be operated currently through the
        /// ExtractAndPopulateMeasurementData methode.
        /// Please note however that we could read the entire
        /// measurement csv directly from memory as it is the case
        /// </summary>
        /// <param name="v"></param>
        void SetIsMeasurementDataAlreadyExtracted(bool v);

        /// <summary>
        /// Sets the number of data points read.
        /// </summary>
        void SetReadDataPoints(int valNum);

        /// <summary>
        /// Places the given sensor on the left axis; the method below places the second sensor on
        /// the right axis.
        /// </summary>
        void SetSensorOnLeftAxis(IBrarerixSensor firstSensor);

        void SetSensorOnRightAxis(IBrarerixSensor secondSensor);

        /// <summary>
        /// Applies the marker size to the selected charge.
        /// </summary>
        void UpdateSelectedChargeMarkerSize(int markerSize);

        /// <summary>
        /// How the charge's data are shown (grid, line chart, bar chart …).
        /// </summary>
        EDataDisplayMode DataDisplayMode { get; set; }

        bool IsDataGridModeDisplayMode();

        /// <summary>
        /// The measurement data as a table, converted to the unit system in use.
        /// </summary>
        System.Data.DataTable GetDataTableByUnitSystem(IBrarerixProject project);

        /// <summary>
        /// Renames columns with the same caption so every column name of the table is unique.
        /// </summary>
        void MakeDistinctDataTableColumns(System.Data.DataTable dataTable);
    }
}

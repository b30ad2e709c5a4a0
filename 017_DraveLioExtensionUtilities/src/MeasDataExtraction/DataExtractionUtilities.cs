/*
 * Loads a charge's CSV measurement data through an IChargeMessDataExtractor and turns it into
 * per-sensor series for one side of the display. ExtractChargeMeasurementDataAndConfigMetaData
 * picks a config type from the project's exact runtime type and lets the extractor fill its
 * DataTable and JSON config. FindAllSensorOnRelatedScreenSide expects an extractor already filled
 * that way. It scans the JSON config's properties by name fragment, builds a sensor for each valid
 * material id and pulls float values with their timestamps from the DataTable column named after
 * that property. Private helpers copy extracted config onto a charge and sort sensors into its
 * left and right channel lists on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Model;
using DraveLio.Model.MessDaten;
using DraveLio.Model.App;
using DraveLio.Model.Projects;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Model.Sensors;
using System.Data;

namespace DraveLio.Extension.Utilities.MeasDataExtraction
{
  /// <summary>
  /// Result record for one sensor found on a screen side. It pairs the sensor with parallel
  /// timestamp and value lists, and optionally a second value series.
  /// </summary>
  public class SensorData
  {
    public ASensor SensorUsed { get; set; }
    /// <summary>
    /// Index-aligned with MessDaten: entry i of each list comes from the same DataTable row.
    /// </summary>
    public List<DateTime> DateTime { get; set; }
    public List<float> MessDaten { get; set; }
    public int MaterialId { get; set; }
    /// <summary>
    /// Name of the JSON config property the material id was read from, which is also the DataTable
    /// column the values came from.
    /// </summary>
    public string JsonMatId { get; set; }
    /// <summary>
    /// Set only on the first entry returned, and only when a 108 or 109 id was found;
    /// DatenAdditional and AddSettingType are filled together with it.
    /// </summary>
    public bool HasAdditionalSettings { get; set; }
    public List<float> DatenAdditional { get; set; }
    public CompensationWert AddSettingType { get; set; }
  }
  #region [Interface IDataExtractionUtilities]
  /// <summary>
  /// Interface IDataExtractionUtilities
  /// </summary>
  public interface IDataExtractionUtilities
  {
    /// <summary>
    /// Das Ziel dieser Methode ist die Ermittlung aller Parameter, welche ein Charge beschreiben und bei der Auswertung der Ladungen benötigt werden.
    /// </summary>
    /// <param name="csvFileAbsolutName"></param>
    /// <param name="brarerixApp"></param>
    /// <param name="project"></param>
    void ExtractChargeMeasurementDataAndConfigMetaData(string csvFileAbsolutName, BrarerixCH17Application brarerixApp, ABrarerixProject project);
    /// <summary>
    /// Das Ziel dieser Methode ist die Ermittlung aller Parameter, welche ein Charge beschreiben und bei der Auswertung der Ladungen benötigt werden.
    /// </summary>
    /// <param name="chargeData"></param>
    /// <param name="kuerzelMaterialSensorId"></param>
    /// <param name="sensorSide"></param>
    List<SensorData> FindAllSensorOnRelatedScreenSide(IChargeMessDataExtractor chargeData, String kuerzelMaterialSensorId,ESensorSide sensorSide);
  }
  #endregion
  /// <summary>
  /// Class DataExtractionUtilities
  /// </summary>
  public class DataExtractionUtilities : IDataExtractionUtilities
  {
    /// <summary>
    /// Resolved once from the container when the instance is created, and shared by the extraction
    /// and save paths of this instance.
    /// </summary>
    private IChargeMessDataExtractor m_chargeExtractor = DialogIoc.Instance.Resolve<IChargeMessDataExtractor>();
    ///<summary> 
    ///Das Ziel dieser Methode ist die Ermittlung aller Parameter, welche ein Charge beschreiben und bei der Auswertung der Ladungen benötigt werden. 
    ///</summary> 
    public void ExtractChargeMeasurementDataAndConfigMetaData(string csvFileAbsolutName, BrarerixCH17Application brarerixApp, ABrarerixProject project)
    {
      // A null project or a missing file ends the call silently, with nothing extracted and no
      // error reported.
      if (project == null)
      {
        return;
      }

      EChargeConfigType eChargeConfigType = GetEChargeConfigType(project);

      if (!File.Exists(csvFileAbsolutName))
      {
        return;
      }

      // Without CanLoadRealCsvData the extractor is never asked to read the file, so its DataTable
      // and JSON config keep whatever they held before.
      if (brarerixApp.CanLoadRealCsvData)
      {
        m_chargeExtractor.ExtractAllMeasurementDataAsSavedInDataTable(csvFileAbsolutName, project, eChargeConfigType);
      }
    }
    ///<summary> 
    ///Das Ziel dieser Methode ist die Ermittlung aller Parameter, welche ein Charge beschreiben und bei der Auswertung der Liste(n) benötigt werden. 
    ///</summary> 
    public List<SensorData> FindAllSensorOnRelatedScreenSide(IChargeMessDataExtractor chargeData, String kuerzelMaterialSensorId,ESensorSide sensorSide)
    {
      // The extractor must already hold DataTableCsv and JsonConfigDataFromCSV; a null JSON config
      // throws at GetType below.
      DataTable dt = chargeData.DataTableCsv;
      var result = new List<SensorData>();
      AJsonChargeConfig jsonCfg = chargeData.JsonConfigDataFromCSV;
      List<int> listeMatId = new List<int>();
      List<string> jsonMatIds = new List<string>();
      Type type9 = jsonCfg.GetType();
      PropertyInfo[] propff1 = type9.GetProperties();
      string regTypItemName = "";
      // Any property whose name contains the fragment matches, case-sensitively. For example, the
      // fragment "matIDL" matches matIDL0 but not matIDR0. Result order follows reflection's
      // property order, which .NET does not guarantee to be declaration order.
      foreach (PropertyInfo propInfSensor in propff1)
      {
        regTypItemName = propInfSensor.Name;
        if (regTypItemName.Contains(kuerzelMaterialSensorId))
        {
          // Unboxing cast: a matching property that is not an int throws InvalidCastException
          // here, and a null value throws NullReferenceException.
          int materialId = (int)propInfSensor.GetValue(jsonCfg, null);
          var isValid = IsValidMaterialId(materialId);
          if (isValid)
          {
            listeMatId.Add(materialId);
            jsonMatIds.Add(regTypItemName);
          }
        }

      }
      // listeMatId and jsonMatIds were filled together, so index ii names the same id and property
      // in both.
      for (int ii = 0; ii < listeMatId.Count; ii++)
      {
        ABrarerixMaterial brarerixMaterial = null;
        ASensor brarerixSensor = null;
        // A fresh converter and sensor are made per id, so settings applied below belong to this
        // entry alone.
        var converterETypeToSensorObject = new ConverterESondeTypeToSensorObject();
        if (listeMatId[ii] == 108 || listeMatId[ii] == 109)
        {
        }
        else if (listeMatId[ii] == Int16.MinValue)
        {
        }
        else //Beim Material Hornholz sind keine Sondentypeinstellungen vorhanden, so dass diese von der Extraktion ausgenommen werden müssen.
        {
          brarerixMaterial = BrarerixHolzListe.GetMaterialObjectByMaterialId(listeMatId[ii]);
          brarerixSensor = converterETypeToSensorObject.ConverterSensor(brarerixMaterial.ESondeTyp,sensorSide);
          DataExtractionHelper.OnExtractTemperatureCompensation(jsonCfg, brarerixSensor);
          DataExtractionHelper.OnExtractSensorAirFlowProperties(jsonCfg, brarerixSensor);
          brarerixSensor.SetSensorLocation(sensorSide);
          brarerixSensor.Material = brarerixMaterial;
          List<DateTime> tmpzeitstempel = null;
          // The JSON property name doubles as the column name. If the DataTable has no such
          // column, both lists come back empty.
          var listmessdata = GetLoggedMeasurementData(chargeData, out tmpzeitstempel, jsonMatIds[ii]);

          SensorData sensorData = new SensorData();
          sensorData.DateTime = tmpzeitstempel;
          sensorData.SensorUsed = brarerixSensor;
          sensorData.MessDaten = listmessdata;
          sensorData.MaterialId = listeMatId[ii];
          sensorData.JsonMatId = jsonMatIds[ii];
          result.Add(sensorData);
        }
      }
      // listeMatId holds only ids that passed IsValidMaterialId, so this count is zero exactly
      // when no property matched with a usable id.
      var countOfInvalidMaterialIds = listeMatId.Count;
      // A placeholder SensorNoType entry with no data lets a side without usable ids still yield
      // one entry carrying the side location.
      if (countOfInvalidMaterialIds == 0)
      {
        var sensorData = new SensorData();
        ASensor brarerixSensor = new SensorNoType();
        brarerixSensor.SetSensorLocation(sensorSide);
        sensorData.SensorUsed = brarerixSensor;
        result.Add(sensorData);
      }

      // FirstOrDefault yields 0 when neither 108 nor 109 is present. Since 0 never passes
      // IsValidMaterialId, 0 works as the "none" value. When both are present, only the one found
      // first is used.
      var addMaterialId = listeMatId.Where(elemItem => elemItem == 108 || elemItem == 109).FirstOrDefault();
      SensorData firstSensor = new SensorData();
      // With an empty result, firstSensor stays a new object that is not in the list.
      if (result.Count > 0)
      {
        firstSensor = result[0];
      }

      if (addMaterialId != 0)
      {
        int additionalIndex = listeMatId.IndexOf(addMaterialId);
        List<DateTime> tmpzeitstempel = null;
        var listmWerte = GetLoggedMeasurementData(chargeData, out tmpzeitstempel, jsonMatIds[additionalIndex]);

        firstSensor.HasAdditionalSettings = true;
        firstSensor.DatenAdditional = listmWerte;
        var tstring = typeof(CompensationWert);
        // Enum.Parse accepts the numeric string, e.g. "108", and returns that underlying value
        // even if the enum defines no member named for it.
        firstSensor.AddSettingType = (CompensationWert)Enum.Parse(tstring,addMaterialId.ToString());
      }
      return result;
    }
    /// <summary>
    /// Rejects Int16.MinValue, 0 and 1; any other int, including negatives, counts as valid.
    /// </summary>
    private bool IsValidMaterialId(int materialId)
    {
      var result = false;
      result = materialId != Int16.MinValue && materialId != 0 &&  materialId != 1 ? true :false;
      return result;
    }
    #region [Private Methods]

    /// <summary>
    /// Gathers the creation-date cell of every row. A DBNull or non-DateTime cell throws, and
    /// nothing here catches it.
    /// </summary>
    private List<DateTime> GetDateTimeLoggedData(IChargeMessDataExtractor chargeData)
    {
      DataTable dt = chargeData.DataTableCsv;

      List<DateTime> emptyList = new List<DateTime>();

      foreach (DataRow r in dt.Rows)
      {
        foreach (DataColumn dc in dt.Columns)
        {
          if (dc.ColumnName.Equals(chargeData.ColumnNameCreationDate))
            emptyList.Add((DateTime)r[chargeData.ColumnNameCreationDate]);
        }
      }

      return emptyList;
    }

    /// <summary>
    /// Returns the float values of one column and, through listeDateTimes, their row timestamps.
    /// Both lists grow only together, so they always have equal length.
    /// </summary>
    private List<float> GetLoggedMeasurementData(IChargeMessDataExtractor chargeData, out List<DateTime> listeDateTimes, string columnName)
    {
      DataTable dt = chargeData.DataTableCsv;

      var emptyList = new List<float>();
      object _tmpObjekt = null;
      string valtyp = "";

      listeDateTimes =new List<DateTime>();

      foreach (DataRow r in dt.Rows)
      {
        try
        {
          int foundDatetime = 0;
          DateTime? thisDateTime = default(DateTime?);
          // Columns are visited in table order. A value is kept only if the creation-date column
          // came earlier in the same row. With columns [date, value] each row contributes; with
          // [value, date] no row does.
          foreach (DataColumn dc in dt.Columns)
          {
            if (dc.ColumnName.Equals(chargeData.ColumnNameCreationDate))
            {
              valtyp = "datetime";
              // Reset per row via foundDatetime, so a date from an earlier row is never paired
              // with this row's value.
              _tmpObjekt = (DateTime)r[chargeData.ColumnNameCreationDate];
              thisDateTime = (DateTime)_tmpObjekt;
              foundDatetime = 1;
            }
            if (dc.ColumnName.Equals(columnName))
            {
              _tmpObjekt = r[columnName];
              var objType = _tmpObjekt.GetType();
              // An empty cell skips only this column; the row adds nothing for this series.
              if (objType == typeof(System.DBNull))
              {
                continue;
              }
              valtyp = "float";
              bool IsObjTypeSingle = objType == typeof(float);
              // Unboxing requires the cell to hold a Single. A double or string throws, and the
              // catch below logs it and drops the rest of the row.
              var thisValue =  (float)_tmpObjekt;
              if (foundDatetime == 1)
              {           
                listeDateTimes.Add((DateTime)thisDateTime);
                emptyList.Add(thisValue);
              }
            }
          }
        }
        catch (Exception ex)
        {
          // _tmpObjekt keeps its value from the previous cell or row, so the message may show a
          // stale value; it is null only if the very first cell throws, in which case the value is
          // shown empty.
          string addmessage = ex.Message + "Additional Message: ["+ _tmpObjekt?.ToString() + "], conversion type: \n" + valtyp + "\n"; 
          // Errors are logged per row and the loop carries on, so one bad row does not end the
          // extraction.
          AppDataContext.LogBook.LogEntry("DataExtractionUtilities.GetLoggedMeasurementData(W345ERT)", addmessage, ELogbookEntryType.cFehler);
        }
      }
      return emptyList;
    }

    #endregion

    /// <summary>
    /// Copies the extractor's current JSON config and DataTable onto a charge: grid size, the two
    /// channel materials, CSV data, GUID and edit and extraction flags.
    /// </summary>
    private void SaveExtractedChargeCsvMessdaten(string csvFileAbsolutName, BrarerixCH17Application brarerixApp, ABrarerixCharge charge)
    {
      if (m_chargeExtractor?.JsonConfigDataFromCSV != null)
      {
        // Guarded here, but the material and GUID lines below read JsonConfigDataFromCSV without
        // such a check.
        charge.SetChargeColumnAndRowNumber(m_chargeExtractor.JsonConfigDataFromCSV.columns, m_chargeExtractor.JsonConfigDataFromCSV.rows); 
      }





      BrarerixMaterial brarerixMatL0 = BrarerixHolzListe.GetMaterialObjectByMaterialId(m_chargeExtractor.JsonConfigDataFromCSV.matIDL0);
      charge.SensorFirstMessKanal.Material = brarerixMatL0;
      BrarerixMaterial brarerixMatR0 = BrarerixHolzListe.GetMaterialObjectByMaterialId(m_chargeExtractor.JsonConfigDataFromCSV.matIDR0);
      charge.SensorSecondMessKanal.Material = brarerixMatR0;

      var csvData = new ChargeCsvData(m_chargeExtractor.JsonConfigDataFromCSV, m_chargeExtractor.DataTableCsv);
      charge.SetChargeFileCsvData(csvData);
      charge.FormattedDataPointsCount = "DUMMY_NOTIFICATION";
      if (!String.IsNullOrEmpty(csvFileAbsolutName))
      {
        // Extensions compare case-insensitively through ToLower, so "DATA.CSV" counts. The flag
        // set from this is replaced below by the CanLoadRealCsvData branch.
        bool canSet = (Path.GetExtension(csvFileAbsolutName).ToLower() == ".log" || Path.GetExtension(csvFileAbsolutName).ToLower() == ".csv");
        charge?.SetIsMeasurementDataAlreadyExtracted(canSet);
      }
      charge.GUID = m_chargeExtractor.JsonConfigDataFromCSV.GUID;
      charge.IsImportedFromSDCard = true;
      var columnCount = charge?.ChargeFileCsvData?.DataTable?.Columns;
      // A charge with CSV columns is locked. When ChargeFileCsvData, its DataTable or the columns
      // are null, null > 0 is false and the charge stays editable.
      charge.IsItemEditable = (columnCount?.Count > 0 ? false : true);
      if (!brarerixApp.CanLoadRealCsvData)
      {
        charge.SetIsMeasurementDataAlreadyExtracted(false);
      }
      else
      {
        // When real data may be loaded, the flag reflects only whether CSV data was attached
        // above.
        charge.SetIsMeasurementDataAlreadyExtracted(charge.ChargeFileCsvData != null);
      }
      if (csvFileAbsolutName != null && charge.ChargeFileCsvData != null)
        charge.ChargeFileCsvData.FileNameAbsolut = csvFileAbsolutName;
    }

    /// <summary>
    /// Compares exact runtime types, so a subclass of any listed project type falls through to
    /// Aufnahme.
    /// </summary>
    private EChargeConfigType GetEChargeConfigType(ABrarerixProject project)
    {
      EChargeConfigType eChargeConfigType = EChargeConfigType.Aufnahme;
      if (project.GetType() == typeof(BrarerixSDCardProject))
        eChargeConfigType = EChargeConfigType.Aufnahme; //eChargeConfigType Import wird im JSON Projekt nicht mit einem Wert versorgt
      else if (project.GetType() == typeof(BrarerixGraphProject))
        eChargeConfigType = EChargeConfigType.SpeicherVerlaufGrafik;
      else if (project.GetType() == typeof(DraveLio.Model.Projects.BlueDevices.BrarerixBLH42Project))
        eChargeConfigType = EChargeConfigType.SpeicherH42Speicher;
      else if (project.GetType() == typeof(BrarerixLogProject))
        eChargeConfigType = EChargeConfigType.SpeicherMessKurve;
      else if (project.GetType() == typeof(BrarerixEEPromProject))
        eChargeConfigType = EChargeConfigType.SpeicherEEProm;
      else
        eChargeConfigType = EChargeConfigType.Aufnahme;
      return eChargeConfigType;
    }


    /// <summary>
    /// Sensor lists are UI-bound, so changes are routed to the main thread. BeginInvoke returns
    /// before the copy runs, and the lambda holds the list references, so later changes to them are
    /// seen when it runs.
    /// </summary>
    private void CopySensorListToChargeProperties(ABrarerixCharge charge, List<ASensor> listeSensorLeftSide, List<ASensor> listeSensorRightSide)
    {
      if (AppDataContext.IsThreadNotInMainWindowsThread())
      {
        AppDataContext.BeginInvoke(new Action(() => { OnCopySensorListToChargeProperties(charge, listeSensorLeftSide, listeSensorRightSide);}));
      }
      else
      {
        OnCopySensorListToChargeProperties(charge, listeSensorLeftSide, listeSensorRightSide);
      }
     
    }
    private void OnCopySensorListToChargeProperties(ABrarerixCharge charge, List<ASensor> listeSensorLeftSide, List<ASensor> listeSensorRightSide)
    {

      // Both channel lists are cleared first, so the call replaces their contents rather than
      // appending.
      charge?.SensorListFirstMessKanal?.Clear();
      charge?.SensorListSecondMessKanal?.Clear();

      foreach (ASensor iSensorObjekt in listeSensorLeftSide)
      {
        // Sensors without a material or with an id the material rejects are dropped without
        // notice.
        if (iSensorObjekt.Material != null && iSensorObjekt.Material.IsValidBrarerixMaterialId())
        {
          // The JSON config is taken from the charge's config data, not from the extractor field
          // used elsewhere in this class.
          DataExtractionHelper.OnExtractTemperatureCompensation(charge?.ChargeFileConfigData?.JsonConfig, iSensorObjekt);
          AddLeftChannelSensor(charge, iSensorObjekt);
        }
      }
      foreach (ASensor iSensorObjekt in listeSensorRightSide)
      {
        if (iSensorObjekt.Material != null && iSensorObjekt.Material.IsValidBrarerixMaterialId())
        {
          DataExtractionHelper.OnExtractTemperatureCompensation(charge?.ChargeFileConfigData?.JsonConfig, iSensorObjekt);
          charge.AddSensorOnListPosition(iSensorObjekt, ESensorSide.eSensorRechts);
        }
      }

      // The first left-channel sensor goes on the left axis, the first right-channel sensor on the
      // right axis.
      if (charge?.SensorListFirstMessKanal?.Count > 0)
      {
        charge.SetSensorOnLeftAxis(charge?.SensorListFirstMessKanal[0]);
      }
      if (charge?.SensorListSecondMessKanal?.Count > 0)
      {
        charge.SetSensorOnRightAxis(charge.SensorListSecondMessKanal[0]);
      }
    }
    /// <summary>
    /// Adds the sensor to the left channel only if it has a material with a valid id; otherwise the
    /// call does nothing.
    /// </summary>
    private void AddLeftChannelSensor(ABrarerixCharge charge, ASensor sensor)
    {
      if (sensor?.Material?.IsValidBrarerixMaterialId() ?? false)
      {
        charge.AddSensorOnListPosition(sensor, ESensorSide.eSensorLinks);
      }
    }
  }
}

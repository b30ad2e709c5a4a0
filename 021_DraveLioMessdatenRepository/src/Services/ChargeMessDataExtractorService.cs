using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.Validations;
using DraveLio.Model;
using DraveLio.Model.MessDaten;
using DraveLio.Model.Projects;
using DraveLio.Model.Utilities;
using static DraveLio.Interfaces.V1.BrarerixLogger;

namespace DraveLio.Messdaten.Repository.Services
{
    /// <summary>
    /// Reads the workspace folders into the application: the project configs (.PRJ), the charge
    /// configs (.MES, and .CON for the log and graph memory) and the charge CSV files, whose rows
    /// are "date;L0;L1;...;--?--;R0;R1;...;--?--" after an optional JSON header.
    /// </summary>
    public class ChargeMessDataExtractorService : IChargeMessdatenExtractorService, IChargeMessDataExtractor
    {
        #region Fields

        private const string NO_VALUE = "--?--";

        private static readonly string[] RowDateTimeFormats = { "dd.MM.yyyy_HH:mm:ss", "dd.MM.yyyy HH:mm:ss" };

        #endregion

        #region Properties

        /// <summary>
        /// The parser of the charge configs; it builds and adds the charges.
        /// </summary>
        private static IMessdatenExtractorService ConfigExtractor => DialogIoc.Instance.Resolve<IMessdatenExtractorService>();

        public string ColumnNameCreationDate => "creationDate";

        /// <summary>
        /// The table read by the last ExtractAllMeasurementDataAsSavedInDataTable.
        /// </summary>
        public DataTable DataTableCsv { get; private set; }

        /// <summary>
        /// The charge config the last table was read with (the CSV header, else the charge's).
        /// </summary>
        public AJsonChargeConfig JsonConfigDataFromCSV { get; private set; }

        #endregion

        #region Methods - IChargeMessdatenExtractorService

        public Task ExtractAllMeasurementDataAsSavedInDataTableAsync(IBrarerixApplication brarerixApp, IAppDBSettings dBSettings, string chargeCsvFileNameAbsolut, IBrarerixProject project)
        {
            return Task.Run(() =>
            {
                var charge = project?.FindChargeByGuid(Path.GetFileNameWithoutExtension(chargeCsvFileNameAbsolut)) as ABrarerixCharge;
                if (charge == null || !File.Exists(chargeCsvFileNameAbsolut))
                {
                    return;
                }

                var table = ReadMeasurementTable(chargeCsvFileNameAbsolut, project, charge.GetChargeConfigType(project), out var config);
                if (table == null)
                {
                    LogBook.LogEntry("ExtractAllMeasurementData(1)", "No charge config for " + chargeCsvFileNameAbsolut, EErrorCategory.ERROR);
                    return;
                }

                charge.SetChargeFileCsvData(new ChargeCsvData(config, table) { FileNameAbsolut = chargeCsvFileNameAbsolut });
                charge.SetIsMeasurementDataAlreadyExtracted(true);
                charge.LoadSensorListOnFirstAndSecondMeasuringChannels();
                if (charge.SensorFirstMessKanal == null)
                {
                    charge.SetSensorOnLeftAxis(charge.SensorListFirstMessKanal.FirstOrDefault());
                }

                if (charge.SensorSecondMessKanal == null)
                {
                    charge.SetSensorOnRightAxis(charge.SensorListSecondMessKanal.FirstOrDefault());
                }
            });
        }

        public async Task ExtractAllStandardProjectsChargeConfMetaDataAsync(IBrarerixApplication brarerixApp)
        {
            var app = brarerixApp as ABrarerixApplication;
            Guards.AgainstNull(app);

            foreach (var project in app.BrarerixProjects.OfType<AStandardProject>().ToList())
            {
                var settings = project.AppDBSettings ?? app.BrarerixAppConfigData;
                await ExtractChargeConfigsAsync(project, Path.Combine(settings.AppsDbDirectory, project.GetProjectDirectoryRelativ(), project.GUID, "CONF"), ".MES");
            }
        }

        public async Task ExtractAllStandardProjectsMetaDataAsync<JsonProjectType, ProjectType>(IBrarerixApplication brarerixApp, string rootProjectDirectory)
            where ProjectType : IStandardProject
            where JsonProjectType : AJSONProject
        {
            var app = brarerixApp as ABrarerixApplication;
            Guards.AgainstNull(app);

            var projects = await Task.Run(() => GetFiles(rootProjectDirectory, ".PRJ")
                .Select(file => ReadProjectConfig<JsonProjectType, ProjectType>(app, file))
                .Where(project => project != null)
                .ToList());

            // The project list is bound to the views, so it is changed on the UI thread; the
            // charge steps that follow need the projects in it.
            await OnUiThread(() => projects.ForEach(project => app.TryAdd(project)));
        }

        public async Task ExtractChargeCSvMessdatenAsync(IBrarerixApplication brarerixApp, bool isShouldCsvData, string chargecsvFileAbsolutName, IBrarerixProject project)
        {
            try
            {
                var charge = project?.FindChargeByGuid(Path.GetFileNameWithoutExtension(chargecsvFileAbsolutName));
                if (charge == null)
                {
                    // A CSV file without a loaded charge: the charge is made from its config file,
                    // else from the CSV's own header.
                    charge = await ConfigExtractor.ExtractChargeJsonConfigContentAsync(project, FindChargeConfigFile(chargecsvFileAbsolutName) ?? chargecsvFileAbsolutName);
                }

                if (!(charge is ABrarerixCharge aCharge))
                {
                    LogBook.LogEntry("ExtractChargeCSvMessdaten(1)", "No charge for " + chargecsvFileAbsolutName, EErrorCategory.ERROR);
                    return;
                }

                if (isShouldCsvData)
                {
                    await ExtractAllMeasurementDataAsSavedInDataTableAsync(brarerixApp, brarerixApp?.BrarerixAppConfigData, chargecsvFileAbsolutName, project);
                }
                else
                {
                    aCharge.SetReadDataPoints(ReadDataRows(chargecsvFileAbsolutName).Count());
                }
            }
            catch (Exception exception)
            {
                LogBook.LogEntry("ExtractChargeCSvMessdaten(2)", exception, chargecsvFileAbsolutName);
            }
        }

        public Task ExtractGraphProjectsChargeConfMetadataAsync(IBrarerixApplication app)
        {
            return ExtractMemoryProjectChargeConfigsAsync(app, "GRAPH", settings => new BrarerixGraphProject(settings, "projectGraph"));
        }

        public Task ExtractLogProjectsChargeConfigMetadataAsync(IBrarerixApplication app)
        {
            return ExtractMemoryProjectChargeConfigsAsync(app, "LOG", settings => new BrarerixLogProject(settings, "projectLog"));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the CSV file into DataTableCsv: a "creationDate" column and one float column per
        /// measured value, named matIDL0.. / matIDR0.. with the material id in its caption
        /// ("Name [id] (unit)"), as ChargeCsvData reads them.
        /// </summary>
        public void ExtractAllMeasurementDataAsSavedInDataTable(string filename, IBrarerixProject project, EChargeConfigType typeOfJson)
        {
            DataTableCsv = ReadMeasurementTable(filename, project, typeOfJson, out var config);
            JsonConfigDataFromCSV = config;
        }

        private static IEnumerable<string> GetFiles(string directory, string extension)
        {
            return Directory.Exists(directory)
                ? Directory.GetFiles(directory).Where(file => string.Equals(Path.GetExtension(file), extension, StringComparison.OrdinalIgnoreCase))
                : Enumerable.Empty<string>();
        }

        private static Task OnUiThread(Action action)
        {
            return AppDataContext.BeginInvoke(action)?.Task ?? Task.FromResult(0);
        }

        /// <summary>
        /// The charge config next to the CSV file: CSV\X.CSV has CONF\X.MES (CONF\X.CON in the log
        /// and graph memory).
        /// </summary>
        private static string FindChargeConfigFile(string csvFileName)
        {
            var confDirectory = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(csvFileName)), "CONF");
            var name = Path.GetFileNameWithoutExtension(csvFileName);
            return new[] { ".MES", ".CON" }.Select(extension => Path.Combine(confDirectory, name + extension)).FirstOrDefault(File.Exists);
        }

        /// <summary>
        /// Material ids that stand for "no material on this value" (as DataExtractionUtilities
        /// treats them); such values get no column.
        /// </summary>
        private static bool IsMeasuredMaterial(int materialId)
        {
            return materialId != Int16.MinValue && materialId != 0 && materialId != 1;
        }

        /// <summary>
        /// One column per value of the channel, or null where the value has no material.
        /// </summary>
        private static List<DataColumn> AddChannelColumns(DataTable table, AJsonChargeConfig config, string prefix, int valueCount)
        {
            var columns = new List<DataColumn>();
            for (var i = 0; i < valueCount; i++)
            {
                var materialId = config.GetType().GetProperty(prefix + i)?.GetValue(config) as int?;
                if (materialId == null || !IsMeasuredMaterial(materialId.Value))
                {
                    columns.Add(null);
                    continue;
                }

                var material = BrarerixHolzListe.GetMaterialObjectByMaterialId(materialId.Value);
                var column = table.Columns.Add(prefix + i, typeof(float));
                column.Caption = string.Format("{0} [{1}] ({2})", material.Sorte, materialId, material.Unit);
                columns.Add(column);
            }

            return columns;
        }

        private static int FillChannelValues(DataRow row, string[] cells, int index, List<DataColumn> columns)
        {
            foreach (var column in columns)
            {
                var cell = index < cells.Length ? cells[index].Trim() : NO_VALUE;
                index++;
                if (column != null && (float.TryParse(cell, NumberStyles.Float, CultureInfo.InvariantCulture, out var value)
                                       || float.TryParse(cell, NumberStyles.Float, CultureInfo.CurrentCulture, out value)))
                {
                    row[column] = value;
                }
            }

            return index;
        }

        private static DateTime? ParseRowDateTime(string cell)
        {
            return DateTime.TryParseExact(cell.Trim(), RowDateTimeFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var dateTime)
                ? dateTime
                : ModelUtilities.ParseDateTimeFromString(cell.Trim().Replace('_', ' '));
        }

        /// <summary>
        /// The lines after the JSON header (all lines when there is none), without empty ones.
        /// </summary>
        private static IEnumerable<string> ReadDataRows(string fileName)
        {
            var headerIndex = SerializerUtils.GetIndexAtWhichTheFileHeaderBeginn(fileName, out var header);
            return File.ReadAllLines(fileName).Skip(string.IsNullOrEmpty(header) ? 0 : headerIndex + 1).Where(line => !string.IsNullOrWhiteSpace(line));
        }

        private DataTable ReadMeasurementTable(string fileName, IBrarerixProject project, EChargeConfigType typeOfJson, out AJsonChargeConfig config)
        {
            SerializerUtils.GetIndexAtWhichTheFileHeaderBeginn(fileName, out var header);
            config = string.IsNullOrEmpty(header) ? null : SerializerUtils.ExtractJsonConfigData(typeOfJson, header);
            // Device files without a header are described by the charge's config.
            config = config ?? (project?.FindChargeByGuid(Path.GetFileNameWithoutExtension(fileName)) as ABrarerixCharge)?.ChargeFileConfigData?.JsonConfig;
            var configFile = config == null ? FindChargeConfigFile(fileName) : null;
            config = config ?? (configFile == null ? null : ConfigExtractor.ExtractJsonConfigData(project, configFile));
            if (config == null)
            {
                return null;
            }

            var table = new DataTable(Path.GetFileNameWithoutExtension(fileName));
            table.Columns.Add(ColumnNameCreationDate, typeof(DateTime));
            var leftColumns = AddChannelColumns(table, config, "matIDL", config.valNumL);
            var rightColumns = AddChannelColumns(table, config, "matIDR", config.valNumR);

            foreach (var line in ReadDataRows(fileName))
            {
                var cells = line.Split(';');
                var dateTime = ParseRowDateTime(cells[0]);
                if (dateTime == null)
                {
                    continue;
                }

                var row = table.NewRow();
                row[ColumnNameCreationDate] = dateTime.Value;
                var index = FillChannelValues(row, cells, 1, leftColumns);
                if (index < cells.Length && cells[index].Trim() == NO_VALUE)
                {
                    index++;
                }

                FillChannelValues(row, cells, index, rightColumns);
                table.Rows.Add(row);
            }

            return table;
        }

        /// <summary>
        /// Each charge config of the folder becomes a charge of the project; a file whose header
        /// names no charge is reported and skipped.
        /// </summary>
        private async Task ExtractChargeConfigsAsync(ABrarerixProject project, string confDirectory, string extension)
        {
            foreach (var file in GetFiles(confDirectory, extension))
            {
                try
                {
                    if (string.IsNullOrEmpty(ConfigExtractor.ExtractJsonConfigData(project, file)?.GUID))
                    {
                        LogBook.LogEntry("ExtractChargeConfigs(1)", "The charge header cannot be read: " + file, EErrorCategory.ERROR);
                        continue;
                    }

                    if (await ConfigExtractor.ExtractChargeJsonConfigContentAsync(project, file) is ABrarerixCharge charge)
                    {
                        charge.IsImportedFromSDCard = true;
                    }
                }
                catch (Exception exception)
                {
                    LogBook.LogEntry("ExtractChargeConfigs(2)", exception, file);
                }
            }
        }

        /// <summary>
        /// The log and the graph memory of the device are one project each, made as soon as its
        /// CONF folder holds a file.
        /// </summary>
        private async Task ExtractMemoryProjectChargeConfigsAsync<TProject>(IBrarerixApplication brarerixApp, string memoryDirectory, Func<IAppDBSettings, TProject> createProject)
            where TProject : ABrarerixProject
        {
            var app = brarerixApp as ABrarerixApplication;
            Guards.AgainstNull(app);

            var confDirectory = Path.Combine(app.BrarerixAppConfigData.AppDataRootDirectory, memoryDirectory, "CONF");
            if (!GetFiles(confDirectory, ".CON").Any())
            {
                return;
            }

            var project = app.BrarerixProjects.OfType<TProject>().FirstOrDefault();
            if (project == null)
            {
                project = createProject(app.BrarerixAppConfigData);
                await OnUiThread(() => app.TryAdd(project));
            }

            await ExtractChargeConfigsAsync(project, confDirectory, ".CON");
        }

        /// <summary>
        /// A project from its .PRJ file (only the first "{...}" is read; device files may carry
        /// more bytes). A project already in the application is updated, not made twice.
        /// </summary>
        private static ABrarerixProject ReadProjectConfig<JsonProjectType, ProjectType>(ABrarerixApplication app, string file)
            where JsonProjectType : AJSONProject
        {
            try
            {
                var jsonProject = (JsonProjectType)SerializerUtils.DeserializeJsonData(typeof(JsonProjectType), SerializerUtils.ReadJsonFileConfigContent(file));
                if (string.IsNullOrEmpty(jsonProject?.GUID))
                {
                    LogBook.LogEntry("ReadProjectConfig(1)", "The project header cannot be read: " + file, EErrorCategory.ERROR);
                    return null;
                }

                SerializerUtils.UpdateMissingUUIDProperties(file, jsonProject);
                var creationDate = ModelUtilities.ParseDateTimeFromString(jsonProject.creationDate) ?? DateTime.Now;
                var project = app.BrarerixProjects.FirstOrDefault(item => item is ProjectType && string.Equals(item.GUID, jsonProject.GUID, StringComparison.OrdinalIgnoreCase))
                              ?? CreateProject(typeof(ProjectType), app.BrarerixAppConfigData, jsonProject.GUID, creationDate);

                project.Name = jsonProject.displayName;
                project.IsCurent = jsonProject.isLastSelected != 0;
                project.IsCreatedByDraveLio = jsonProject.isCreatedByDraveLio != 0;
                project.DateProjectCreation = creationDate;
                project.Uuid = jsonProject.uuid;
                return project;
            }
            catch (Exception exception)
            {
                LogBook.LogEntry("ReadProjectConfig(2)", exception, file);
                return null;
            }
        }

        /// <summary>
        /// The CH17 projects take (settings, creation date, GUID), the Blue-series projects
        /// (settings, GUID, creation date).
        /// </summary>
        private static ABrarerixProject CreateProject(Type projectType, IAppDBSettings settings, string guid, DateTime creationDate)
        {
            foreach (var constructor in projectType.GetConstructors())
            {
                var parameters = constructor.GetParameters();
                if (parameters.Length != 3 || !parameters[0].ParameterType.IsInstanceOfType(settings))
                {
                    continue;
                }

                return (ABrarerixProject)(parameters[1].ParameterType == typeof(string)
                    ? constructor.Invoke(new object[] { settings, guid, creationDate })
                    : constructor.Invoke(new object[] { settings, (DateTime?)creationDate, guid }));
            }

            throw new MissingMethodException(projectType.Name, "ctor");
        }

        #endregion
    }
}

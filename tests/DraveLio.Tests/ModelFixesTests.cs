using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Messdaten.Repository.Services;
using DraveLio.Model;
using DraveLio.Model.App;
using DraveLio.Model.Devices;
using DraveLio.Model.MessDaten;
using DraveLio.Model.Projects;
using DraveLio.Model.Sensors;
using Xunit;

namespace DraveLio.Tests
{
    public class ModelFixesTests : IDisposable
    {
        private readonly string m_root = Path.Combine(Path.GetTempPath(), "hfix-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(m_root))
                Directory.Delete(m_root, true);
        }

        private string AppsDb => Path.Combine(m_root, "AppsDB");

        // The external chart window works on copies of the workspace (DataContract round trip).
        [Fact]
        public void WorkspacesAreCopiedWithTheirDeviceAndProjects()
        {
            var ch17 = new BrarerixCH17Application(m_root, AppsDb);
            ch17.CreateAProject<BrarerixSDCardProject>(DateTime.Now, "PRJ1");
            ch17.CurrentDeviceUsedForSolution = new BrarerixDevice("1234");
            var blue = new BrarerixBLEApplication(m_root, AppsDb);
            blue.TryAdd(blue.CreateProject("PROJEC01"));

            var ch17Copy = (BrarerixCH17Application)ch17.Clone();
            var blueCopy = Assert.IsType<BrarerixBLEApplication>(blue.Clone());

            Assert.Equal("1234", ch17Copy.CurrentDeviceUsedForSolution.DeviceSerialNumber);
            Assert.Single(ch17Copy.BrarerixProjects);
            Assert.Single(blueCopy.BrarerixProjects);
        }

        [Fact]
        public void AirFlowSensorCopyHasItsOwnPressureCompensation()
        {
            var sensor = new SensorAirFlow { PressureCompensation = new ManualCompensationPressure { Value = 950 } };

            var copy = (SensorAirFlow)sensor.Clone();
            ((ManualCompensationPressure)copy.PressureCompensation).Value = 1013;

            Assert.Equal(950, ((ManualCompensationPressure)sensor.PressureCompensation).Value);
        }

        // A charge read from its .MES file shows its name and sensors; its CSV data then offers
        // the derived values and sorption curves of its sensors (the "add calculated values" commands).
        [Fact]
        public async Task ChargeReadFromItsConfigAndCsv_HasItsNameSensorsAndDerivedValues()
        {
            var project = new BrarerixCH17Application(m_root, AppsDb).CreateAProject<BrarerixSDCardProject>(DateTime.Now, "PROJEC01");
            Directory.CreateDirectory(m_root);
            var file = Path.Combine(m_root, "CHARGE01.MES");
            File.WriteAllText(file, "{\"GUID\":\"CHARGE01\",\"displayName\":\"Boden\",\"matIDL0\":102,\"valNumL\":1,\"sensorIDL\":3,\"matIDR0\":1700,\"valNumR\":1,\"sensorIDR\":1}");

            var charge = (ABrarerixCharge)await new MessdatenExtractorService().ExtractChargeJsonConfigContentAsync(project, file);
            Assert.Equal("Boden", charge.Name);
            Assert.Equal(new[] { 102, 1700 }, new[] { charge.SensorFirstMessKanal.Material.Id, charge.SensorSecondMessKanal.Material.Id });
            Assert.Empty(charge.ListeOfCalculatedSensors);

            var table = new DataTable();
            table.Columns.Add("matIDR0", typeof(float)).Caption = "TF-Stick [1700] (%)";
            charge.SetChargeFileCsvData(new ChargeCsvData(charge.ChargeFileConfigData.JsonConfig, table));

            Assert.Equal(Enumerable.Range(1703, 7), charge.ListeOfCalculatedSensors.Select(material => material.Id));
            Assert.Equal(Enumerable.Range(1710, 12), charge.ListeOfSorptionKennlinien.Select(material => material.Id));
        }

        // Log charges of the device memory keep their configs in the shared LOG\CONF folder as .CON.
        [Fact]
        public void LogChargeConfig_IsTheConFileInTheSharedLogFolder()
        {
            var app = new BrarerixCH17Application(m_root, AppsDb);
            var project = new BrarerixLogProject(app.BrarerixAppConfigData, "projectLog");
            var charge = new BrarerixCharge(project, null, null, DateTime.Now, EMeasMode.MESSUNG_LIST) { GUID = "log01" };

            Assert.Equal(Path.Combine(app.BrarerixAppConfigData.AppsDbDirectory, "APP", "LOG", "CONF", "LOG01.CON"), charge.GetChargeConfigFileNameAbsolut(project));
        }
    }
}

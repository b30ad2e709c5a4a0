using System;
using System.IO;
using DraveLio.Core.UserControls.Library;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Model;
using DraveLio.Model.App;
using DraveLio.Model.Projects;
using DraveLio.Model.Sensors;
using DraveLio.Interfaces.V1.JSON;
using System.Linq;
using Xunit;

namespace DraveLio.Tests
{
    // The project/charge tree's command rules. Adding or deleting a project itself goes through
    // the busy indicator and a confirmation dialog (PresentationFramework), which Mono lacks; the
    // validation rules derive from the WPF ValidationRule for the same reason.
    public class UserControlsTests : IDisposable
    {
        private readonly string m_root = Path.Combine(Path.GetTempPath(), "h016-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(m_root))
                Directory.Delete(m_root, true);
        }

        private BrarerixCH17Application NewWorkspace()
        {
            var app = new BrarerixCH17Application(m_root, Path.Combine(m_root, "AppsDB"));
            app.Init();
            return app;
        }

        private static void AddCharges(ABrarerixProject project, int count)
        {
            for (int i = 0; i < count; i++)
                project.AddNewBrarerixCharge(new BrarerixCharge(project, null, null, DateTime.Now, EMeasMode.MESSUNG_LIST) { GUID = "C" + project.Charges.Count });
        }

        [Fact]
        public void AddChargeNeedsAProjectAndStopsAtTwentyCharges()
        {
            var app = NewWorkspace();
            var tree = new ProjectChargesListViewModel(app);
            Assert.False(tree.AddNewChargeCommand.CanExecute(null));

            var project = app.CreateAProject<BrarerixSDCardProject>(DateTime.Now, "PRJ1");
            app.SetProjectAsSelected(project);
            AddCharges(project, 19);
            Assert.True(tree.AddNewChargeCommand.CanExecute(null));

            AddCharges(project, 1);
            Assert.False(tree.AddNewChargeCommand.CanExecute(null));
        }

        [Fact]
        public void EepromChargesAreCountedAcrossAllEepromProjects()
        {
            var app = NewWorkspace();
            var tree = new ProjectChargesListViewModel(app);
            var first = app.CreateAProject<BrarerixEEPromProject>(DateTime.Now, "EEP1");
            var second = app.CreateAProject<BrarerixEEPromProject>(DateTime.Now, "EEP2");
            AddCharges(first, 12);
            AddCharges(second, 7);
            app.SetProjectAsSelected(second);
            Assert.True(tree.AddNewChargeCommand.CanExecute(null));

            AddCharges(second, 1);
            Assert.False(tree.AddNewChargeCommand.CanExecute(null));
        }

        [Fact]
        public void NewChargeDialogGetsAFreshUnaddedChargeAndTheMaterialTabsSensors()
        {
            var app = NewWorkspace();
            var project = app.CreateAProject<BrarerixSDCardProject>(DateTime.Now, "PRJ1");
            AddCharges(project, 1);
            var left = new SensorMoistureWood();
            var config = new JsonSDCardChargeConfig();

            var charge = project.CreateNewCharge(config, left, new SensorNoType(), EMeasMode.MESSUNG_LIST);

            Assert.DoesNotContain(charge, project.Charges);
            Assert.Same(left, charge.SensorFirstMessKanal);
            Assert.Equal(EMeasMode.MESSUNG_LIST, charge.MessModus);
            Assert.Equal(project.GenerateNewChargeName(), charge.Name);
            Assert.Same(config, charge.ChargeFileConfigData.JsonConfig);
            Assert.Equal(charge.GUID, config.GUID);
            project.AddNewBrarerixCharge(charge);
            Assert.NotEqual(charge.Name, project.CreateNewCharge(new JsonSDCardChargeConfig(), left, left, EMeasMode.MESSUNG_LIST).Name);

            Assert.IsType<SensorNoType>(app.ListofSensors[0]);
            Assert.Contains(app.ListofSensors, sensor => sensor is SensorMoistureWood);
            Assert.DoesNotContain(app.ListofSensors, sensor => sensor is SensorMoistureBuilding);
            Assert.Contains(app.ListofSensorsConstruction, sensor => sensor is SensorMoistureBuilding);
        }
    }
}

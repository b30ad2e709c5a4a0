using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DraveLio.Extension.Utilities.Formular;
using DraveLio.Extension.Utilities.MeasDataExtraction;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.MessDaten;
using DraveLio.Model.App;
using DraveLio.Model.Projects;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Interfaces.V1.Utilities;
using Xunit;

namespace DraveLio.Tests
{
    /// <summary>
    /// Part 017 as far as it runs without PresentationFramework: the measuring-mode settings hand
    /// the left/right sensor choice to the main window's view model, resolved from DialogIoc.
    /// (The heat map needs PresentationCore brushes, the converters IValueConverter.)
    /// </summary>
    [Collection("hsvc")]
    public class UtilitiesTests
    {
        private static readonly List<string> s_selected = new List<string>();

        static UtilitiesTests()
        {
            TestApp.Ensure();
            DialogIoc.Instance.Bind<IBrarerixMainWindowViewModel>().ToConstant(new Fake<IBrarerixMainWindowViewModel>()
                .With("SelectLeftSensorCommand", new BrarerixDelegateCommand(p => s_selected.Add("left")))
                .With("SelectRightSensorCommand", new BrarerixDelegateCommand(p => s_selected.Add("right")))
                .Object);
        }

        [Fact]
        public void MessModusSettings_ForwardEachSensorChoiceToTheMainWindow()
        {
            var settings = new UIMessModusSettingsViewModel(null);

            settings.SelectRightSensorCommand.Execute(null);
            settings.SelectLeftSensorCommand.Execute(null);

            Assert.Equal(new[] { "right", "left" }, s_selected);
        }
    
        [Fact]
        public void StandardDeviation_OfARangeAfterTheFirstValueDividesByItsLength()
        {
            Assert.Equal(1.0, new List<double> { 9, 2, 4 }.StandardDeviation(1, 3));
        }

        [Fact]
        public void ChargeCsvExtraction_GivesEachLeftSensorItsTimedValues()
        {
            var root = "H017" + Guid.NewGuid().ToString("N").ToUpperInvariant();
            var conf = Path.Combine(root, "PROJEC01", "CONF");
            var csv = Path.Combine(root, "PROJEC01", "CSV", "CHARGE01.csv");
            Directory.CreateDirectory(conf);
            Directory.CreateDirectory(Path.GetDirectoryName(csv));
            try
            {
                var header = "{\"GUID\":\"CHARGE01\",\"displayName\":\"Wand\",\"matIDL0\":101,\"matIDL1\":-32768,\"valNumL\":2}";
                File.WriteAllText(Path.Combine(conf, "CHARGE01.MES"), header);
                File.WriteAllText(csv, "02.02.2026_10:13:01;18.2;1.0;--?--;--?--\n02.02.2026_10:14:22;18.9;1.0;--?--;--?--\n");
                var project = new BrarerixCH17Application(root, Path.Combine(root, "APPSDB")).CreateAProject<BrarerixSDCardProject>(DateTime.Now, "PROJEC01");
                var extractor = DialogIoc.Instance.Resolve<IChargeMessDataExtractor>();
                extractor.ExtractAllMeasurementDataAsSavedInDataTable(csv, project, EChargeConfigType.Aufnahme);

                var utilities = new DataExtractionUtilities();
                var left = Assert.Single(utilities.FindAllSensorOnRelatedScreenSide(extractor, "matIDL", ESensorSide.Left));
                var right = Assert.Single(utilities.FindAllSensorOnRelatedScreenSide(extractor, "matIDR", ESensorSide.Right));

                Assert.Equal(101, left.MaterialId);
                Assert.Equal(new[] { 18.2f, 18.9f }, left.MessDaten);
                Assert.Equal(new DateTime(2026, 2, 2, 10, 14, 22), left.DateTime.Last());
                Assert.IsType<DraveLio.Model.Sensors.SensorNoType>(right.SensorUsed);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}

using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.UsbCom;
using DraveLio.Interfaces.V1.Utilities;
using Xunit;

namespace DraveLio.Tests
{
    public class InterfacesTests
    {
        // A charge measurement file starts with its JSON config header, possibly spread over
        // several lines, followed by the CSV rows.
        [Fact]
        public void ChargeFileHeader_IsFoundAndReadAsConfig()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "{\"GUID\":\"CHARGE01\",\"uuid\":\"42\",\n\"mode\":0,\"columns\":3,\"rows\":2,\"matIDL0\":109,\"displayName\":\"Probe\"}\n01.01.2020 10:00;12.5\n");

                int index = SerializerUtils.GetIndexAtWhichTheFileHeaderBeginn(file, out string header);
                var config = SerializerUtils.ExtractJsonConfigData(EChargeConfigType.SDCARD_CONFIG, header);

                Assert.Equal(1, index);
                var sdCard = Assert.IsType<JsonSDCardChargeConfig>(config);
                Assert.Equal("CHARGE01", sdCard.GUID);
                Assert.Equal(109, sdCard.matIDL0);
                Assert.Equal("Probe", sdCard.GetDisplayName());
                // Columns and rows only count in grid mode; a list measurement gets 0.
                Assert.Equal(0, sdCard.columns);
                Assert.Equal(0, sdCard.rows);
                Assert.Equal(-1, SerializerUtils.GetIndexAtWhichTheFileHeaderBeginn(file + ".missing", out string none));
                Assert.Equal("", none);
            }
            finally
            {
                File.Delete(file);
            }
        }

        // A measurement file without uuid gets one written into its header; its rows stay.
        [Fact]
        public void ChargeFileWithoutUuid_KeepsItsRowsWhenTheUuidIsAdded()
        {
            string file = Path.ChangeExtension(Path.GetTempFileName(), ".mes");
            try
            {
                File.WriteAllText(file, "{\"GUID\":\"CHARGE01\",\"mode\":0}\n01.01.2020 10:00;12.5\n");

                var config = SerializerUtils.GetRelatedConfigJsonData(file, EChargeConfigType.SDCARD_CONFIG);

                Assert.False(string.IsNullOrEmpty(config.uuid));
                Assert.EndsWith("}\n01.01.2020 10:00;12.5\n", File.ReadAllText(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ChargeConfig_SurvivesAJsonRoundTrip()
        {
            var config = new JsonEEPROMChargeConfig { GUID = "C7", pGUID = "P1", mode = (int)EMeasMode.MESSUNG_GRID, columns = 4, rows = 5, manCompTempL = -32768, displayName = "Holz" };

            var back = SerializerUtils.ExtractJsonConfigData(EChargeConfigType.EEPROM_CONFIG, SerializerUtils.JsonSerializer(config));

            var eeprom = Assert.IsType<JsonEEPROMChargeConfig>(back);
            Assert.Equal(new object[] { "C7", "P1", 4, 5, -32768, "Holz" }, new object[] { eeprom.GUID, eeprom.pGUID, eeprom.columns, eeprom.rows, eeprom.manCompTempL, eeprom.displayName });
        }

        // Device replies arrive as STX ... ETX frames mixed with noise, repeats and a cut-off tail.
        [Fact]
        public void UsbFrames_AreSplitOncePerDistinctFrame()
        {
            string data = "noise\u0002A#1\u0003xx\u0002B#2\u0003\u0002A#1\u0003\u0002cut";

            Assert.Equal(new[] { "\u0002A#1\u0003", "\u0002B#2\u0003" }, UsbComUtils.GetTextFromStartAndEndV2(data));
            Assert.Equal("\u0002A#1\u0003", UsbCommunicationUtils.GetTextFromStartAndEnd(data));
            Assert.Empty(UsbComUtils.GetTextFromStartAndEndV2("\u0002no end"));
        }

        // A frame whose start arrived without its end does not hide the whole frame after it.
        [Fact]
        public void UsbFrames_AfterACutOffStartAreKept()
        {
            Assert.Equal(new[] { "\u0002A#1\u0003" }, UsbComUtils.GetTextFromStartAndEndV2("\u0002cut\u0002A#1\u0003"));
        }

        [Fact]
        public void Statistics_OfAMeasurementSeries()
        {
            var values = new List<double> { 2, 4, 4, 4, 5, 5, 7, 9 };

            Assert.Equal(5.0, values.Mean());
            Assert.Equal(2.0, values.StandardDeviation());
            Assert.Equal(2.0, values.Minimum());
            Assert.Equal(9.0, values.Maximum());
            Assert.Equal(0.0, new List<double>().Mean());
        }

        [Theory]
        [InlineData("°F", ESystemMeasurement.IMPERIAL_SYSTEM, 20f, 68f)]
        [InlineData("gr/lb", ESystemMeasurement.IMPERIAL_SYSTEM, 2f, 14f)]
        [InlineData("°F", ESystemMeasurement.METRIC_SYSTEM, 20f, 20f)]
        [InlineData("%", ESystemMeasurement.IMPERIAL_SYSTEM, 12f, 12f)]
        public void UnitSystemConverter_ConvertsOnlyImperialUnits(string unit, ESystemMeasurement system, float value, float expected)
        {
            Assert.Equal(expected, UnitSystemConverter.GetAdjustedMesswert(value, new Material { Unit = unit }, system), 3);
        }

        [Theory]
        [InlineData("1.2.10", "1.2.9", true)]
        [InlineData("1.2", "1.2.0", false)]
        [InlineData("2.0", "10.0", false)]
        [InlineData("", "1.0", false)]
        [InlineData("1.x", "1.x", false)]
        public void IsVersionLater_ComparesEachNumberOfTheVersion(string current, string other, bool later)
        {
            Assert.Equal(later, current.IsVersionLater(other));
        }

        private class Material : IBrarerixMaterial
        {
            public string Unit { get; set; }
            public string Description { get; set; }
            public ESondeTyp ESondeTyp => default(ESondeTyp);
            public ExtensionDataObject ExtensionData { get; set; }
            public int BrarerixMatIdx { get; set; }
            public int Id { get; set; }
            public bool IsSelected { get; set; }
            public bool IsSorptionMaterial => false;
            public bool IsTranslatable { get; set; }
            public bool IsVolumenStrom => false;
            public string MessObject { get; set; }
            public int ObjectId { get; set; }
            public string Sonde { get; set; }
            public string Sorte { get; set; }
            public string GetFriendlySeriesNameByGivenSensor(ESystemMeasurement system) => Sorte;
        }
    }
}

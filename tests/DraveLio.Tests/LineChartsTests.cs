using System;
using System.Data;
using DraveLio.Charts.Core.Utilities.Utils;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Model;
using DraveLio.Model.Sensors;
using Xunit;

namespace DraveLio.Tests
{
    public class LineChartsTests
    {
        private static MessReihe Series(params float[] values)
        {
            var table = new DataTable();
            table.Columns.Add("matIDL0", typeof(float));
            foreach (var value in values)
                table.Rows.Add(value);
            return new MessReihe(new SensorNoType(), "matIDL0", table);
        }

        private static BrarerixCharge Charge() => new BrarerixCharge(null, null, null, DateTime.Now, EMeasMode.MESSUNG_LIST);

        [Fact]
        public void StripLinesOfASeriesLieAroundItsMeanOnItsOwnAxis()
        {
            var charge = Charge();

            ChartUtilities.UpdateYAxisLocation(charge, Series(90, 100, 110), EYAxisLocation.RIGHT_AXIS01);

            var stripLines = charge.ChartAxisModel.YRightAxis01.StripLines;
            Assert.Equal(97, stripLines.LowerValue, 4);
            Assert.Equal(103, stripLines.HigherValue, 4);
            Assert.True(stripLines.IsRightAxis());
            Assert.Null(charge.ChartAxisModel.YLeftAxis01.StripLines);
        }

        [Fact]
        public void AnAxisWithoutRangeTakesItFromTheSeriesStatistics()
        {
            var charge = Charge();
            var yAxis = charge.ChartAxisModel.YLeftAxis02;
            Assert.True(charge.ChartAxisModel.IsYValuesInfinity(yAxis));

            ChartUtilities.UpdateYAxisYminYmax(yAxis, Series(10, 50).Statistics);

            Assert.False(charge.ChartAxisModel.IsYValuesInfinity(yAxis));
            Assert.Equal(9.8, yAxis.Ymin, 4);
            Assert.Equal(51, yAxis.Ymax, 4);
        }

        [Fact]
        public void AnAxisOfASeriesBelowZeroKeepsItsHighestValueInside()
        {
            var yAxis = Charge().ChartAxisModel.YLeftAxis02;

            ChartUtilities.UpdateYAxisYminYmax(yAxis, Series(-20, -10).Statistics);

            Assert.Equal(-20.4, yAxis.Ymin, 4);
            Assert.Equal(-9.8, yAxis.Ymax, 4);
        }
    }
}

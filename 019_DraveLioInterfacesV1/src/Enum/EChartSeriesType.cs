/*
 * Chart series kinds with explicit values from 0 to 3.
 */
namespace DraveLio.Interfaces.V1.Enum {
    public enum EChartSeriesType {
        FASTLINE_SERIES = 0,
        LINE_SERIES = 1,
        STEPLINE_SERIES = 2,
        AREA_SERIES = 3
    }
}

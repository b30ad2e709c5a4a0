namespace DraveLio.Interfaces.V1.ChartModels
{
    /// <summary>
    /// Chart grid display choices; the numeric values 0 to 3 identify each choice.
    /// </summary>
    public enum EChartGridMenuType
    {
        /// <summary>
        /// Hide gridlines and tickmarks
        /// </summary>
        NO_CHART_GRID = 0,
        /// <summary>
        /// show gridlines only
        /// </summary>
        CHART_GRID_01 = 1,
        /// <summary>
        /// Show gridlines and tickmarks
        /// </summary>
        CHART_GRID_02 = 2,
        ///<summary>
        ///Ohne Kachelgitter,Ohne Skalenhäkchen,
        ///</summary>
        CHART_GRID_03 = 3,
        NO_GRID = NO_CHART_GRID,
        Default = NO_CHART_GRID,
        GRID_01 = CHART_GRID_01,
        VerticalGrid = CHART_GRID_01,
        GRID_02 = CHART_GRID_02,
        Grid02 = CHART_GRID_02,
        GRID_03 = CHART_GRID_03,
        Grid03 = CHART_GRID_03,
    }
}

/*
 * Keeps four report images (configuration, line chart, bar chart and box plot), each a ReportImage
 * whose ImagePath names a file on disk. The getters never return null, because a field set to null
 * is replaced by a fresh ReportImage on the next read. ExistReportImages tells whether all four
 * files are in place, and ClearDefaultReportImages deletes those files and blanks the paths, so a
 * caller can check, reuse or reset the set.
 */
namespace DraveLio.Model.Reports;

public class ReportDefaultImages
{
    #region Private Fields

    private DraveLio.Interfaces.V1.Reports.ReportImage _BarChartImagePath = new DraveLio.Interfaces.V1.Reports.ReportImage();
    private DraveLio.Interfaces.V1.Reports.ReportImage _BoxPlotImagePath = new DraveLio.Interfaces.V1.Reports.ReportImage();
    private DraveLio.Interfaces.V1.Reports.ReportImage _ConfigImagePath = new DraveLio.Interfaces.V1.Reports.ReportImage();
    private DraveLio.Interfaces.V1.Reports.ReportImage _LineChartImagePath = new DraveLio.Interfaces.V1.Reports.ReportImage();

    #endregion

    #region Public Properties

    public DraveLio.Interfaces.V1.Reports.ReportImage BarChartImagePath
    {
        get
        {
            // A null assigned through the setter is replaced here. After BarChartImagePath = null,
            // the next read yields a new, separate ReportImage rather than null.
            if(_BarChartImagePath == null)
            {
                _BarChartImagePath = new DraveLio.Interfaces.V1.Reports.ReportImage();
            }
            return _BarChartImagePath;
        }
        set
        {
            _BarChartImagePath = value;
        }
    }

    public DraveLio.Interfaces.V1.Reports.ReportImage BoxPlotImagePath
    {
        get
        {
            if(_BoxPlotImagePath == null)
            {
                _BoxPlotImagePath = new DraveLio.Interfaces.V1.Reports.ReportImage();
            }
            return _BoxPlotImagePath;
        }
        set
        {
            _BoxPlotImagePath = value;
        }
    }

    public DraveLio.Interfaces.V1.Reports.ReportImage ConfigImagePath
    {
        get
        {
            if(_ConfigImagePath == null)
            {
                _ConfigImagePath = new DraveLio.Interfaces.V1.Reports.ReportImage();
            }
            return _ConfigImagePath;
        }
        set
        {
            _ConfigImagePath = value;
        }
    }

    public DraveLio.Interfaces.V1.Reports.ReportImage LineChartImagePath
    {
        get
        {
            if(_LineChartImagePath == null)
            {
                _LineChartImagePath = new DraveLio.Interfaces.V1.Reports.ReportImage();
            }
            return _LineChartImagePath;
        }
        set
        {
            _LineChartImagePath = value;
        }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Handles each image on its own. A null or empty path is skipped. A path whose file is gone is
    /// still blanked. An existing file is deleted before its path is set to the empty string.
    /// File.Delete can throw, for example when the file is locked, and in that case the images
    /// after it are left as they were.
    /// </summary>
    public void ClearDefaultReportImages()
    {
        if(!string.IsNullOrEmpty(ConfigImagePath?.ImagePath))
        {
            if(System.IO.File.Exists(ConfigImagePath.ImagePath))
            {
                System.IO.File.Delete(ConfigImagePath.ImagePath);
            }
            ConfigImagePath.ImagePath = "";
        }

        if(!string.IsNullOrEmpty(LineChartImagePath?.ImagePath))
        {
            if(System.IO.File.Exists(LineChartImagePath.ImagePath))
            {
                System.IO.File.Delete(LineChartImagePath.ImagePath);
            }
            LineChartImagePath.ImagePath = "";
        }

        if(!string.IsNullOrEmpty(BarChartImagePath?.ImagePath))
        {
            if(System.IO.File.Exists(BarChartImagePath.ImagePath))
            {
                System.IO.File.Delete(BarChartImagePath.ImagePath);
            }
            BarChartImagePath.ImagePath = "";
        }

        if(!string.IsNullOrEmpty(BoxPlotImagePath?.ImagePath))
        {
            if(System.IO.File.Exists(BoxPlotImagePath.ImagePath))
            {
                System.IO.File.Delete(BoxPlotImagePath.ImagePath);
            }
            BoxPlotImagePath.ImagePath = "";
        }
    }

    /// <summary>
    /// Returns true only if all four paths are non-empty and all four files exist. A single blank
    /// path or missing file, such as a box plot deleted by hand, gives false.
    /// </summary>
    public bool ExistReportImages()
    {
        if(string.IsNullOrEmpty(ConfigImagePath?.ImagePath) ||
            string.IsNullOrEmpty(LineChartImagePath?.ImagePath) ||
            string.IsNullOrEmpty(BarChartImagePath?.ImagePath) ||
            string.IsNullOrEmpty(BoxPlotImagePath?.ImagePath))
        {
            return false;
        }

        // This point is reached only with four non-empty paths, so File.Exists receives real
        // strings here.
        if(!System.IO.File.Exists(ConfigImagePath?.ImagePath) ||
           !System.IO.File.Exists(LineChartImagePath?.ImagePath) ||
           !System.IO.File.Exists(BarChartImagePath?.ImagePath) ||
           !System.IO.File.Exists(BoxPlotImagePath?.ImagePath))
        {
            return false;
        }

        return true;
    }

    #endregion
}

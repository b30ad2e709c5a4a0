using DraveLio.Model;

namespace DraveLio.Charts.Core.Utilities.views
{
    /// <summary>
    /// A chart series that carries the measurement series it draws.
    /// </summary>
    public interface IBrarerixSeries
    {
        ABrarerixMessReihe MessReihe { get; set; }
    }
}

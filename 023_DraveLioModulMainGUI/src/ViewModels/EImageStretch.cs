namespace DraveLio.Modul.MainGUI.ViewModels
{
    /// <summary>
    /// How a charge image fills its frame; the values are those of System.Windows.Media.Stretch.
    /// </summary>
    public enum EImageStretch
    {
        None = 0,
        Fill = 1,
        Uniform = 2,
        UniformToFill = 3,
    }
}

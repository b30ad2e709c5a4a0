namespace DraveLio.Extension.ViewModel
{
    /// <summary>
    /// The view model of the settings pages (the start creates it with the main view model, which
    /// holds it as VmAppSettings).
    /// </summary>
    public interface IViewModelAppSettingsViewModel
    {
    }
}

namespace DraveLio.Interfaces.V1.UIControls
{
    /// <summary>
    /// A settings page that can be shown in the options dialog.
    /// </summary>
    public interface IViewUI
    {
    }
}

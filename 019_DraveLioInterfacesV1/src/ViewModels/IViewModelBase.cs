namespace DraveLio.Interfaces.V1.ViewModels
{
    /// <summary>
    /// Marks the classes that serve as view models of a view.
    /// </summary>
    public interface IViewModelBase
    {
    }
}

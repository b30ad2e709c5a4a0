/*
 * Declares an empty class with only a parameterless constructor.
 */
namespace DraveLio.Interfaces.V1.ChartModels
{
    public class DelegateCommand
    {
        public DelegateCommand()
        {
        }
    }
}

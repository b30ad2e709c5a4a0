/*
 * Saves and restores state through a serialize and deserialize pair that take the same view model.
 */
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Interfaces.V1.Services
{
    public interface IDraveLioProStatesService
    {
        void DeSerializeDraveLioProStates(IDraveLioProViewModel viewModel);

        void SerializeDraveLioProStates(IDraveLioProViewModel viewModel);
    }
}

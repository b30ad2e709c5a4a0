/*
 * Declares an empty internal class in the view-model utilities namespace.
 */
using DraveLio.Model;
using DraveLio.Model.Projects;

namespace DraveLio.Extension.ViewModel.Utilities
{
    internal class BrarerixAppDataExtractionUtilities
    {
    }
}

using DraveLio.Model;
using DraveLio.Model.Projects;
using DraveLio.Model.Protocol.V2.EEPromV2;
using DraveLio.Model.Protocol.V2.BrarerixWorkV2;
using DraveLio.ServiceAccess;

namespace DraveLio.Extension.ViewModel.Utilities
{
    /// <summary>
    /// Holds no members; the listed namespaces cover model and protocol data types.
    /// </summary>
    internal class BrarerixAppDataExtractionUtilities
    {
    }
}

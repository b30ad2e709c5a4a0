/*
 * Abstract base for blue-series projects. It adds nothing to AStandardProject except its
 * data-contract identity and the ProjectUserSetting known type. The constructor forwards settings,
 * GUID and creation date to the base class.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Extensions;
using DraveLio.Interfaces.V1.H42;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.LookUp;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model.Settings;
using DraveLio.Model.Utilities;
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace DraveLio.Model.Projects
{
    /// <summary>
    /// Serialized data is matched by this contract name and namespace, not by the class name.
    /// </summary>
    [DataContract(Name = "ABrarerixSerialPortProject", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    [KnownType(typeof(ProjectUserSetting))]
    public abstract class ABlueSeriesProject : AStandardProject
    {
        public ABlueSeriesProject(IAppDBSettings settings, String guid, DateTime m_datecreation)
            : base(settings, guid, m_datecreation)
        {
        }
    }
}

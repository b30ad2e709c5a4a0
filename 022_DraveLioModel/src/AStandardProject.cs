/*
 * Abstract data-contract project type that forwards both constructors to ABrarerixProject and
 * takes its image directory straight from the application database settings.
 */
using System;
using System.Runtime.Serialization;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Extensions;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.ViewModels;


namespace DraveLio.Model
{
    [DataContract(Name = nameof(AStandardProject), Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public abstract class AStandardProject : ABrarerixProject, IStandardProject
    {
        public AStandardProject(IAppDBSettings settings) : base(settings) { }

        /// <summary>
        /// Reorders arguments for the base constructor, which takes the guid before the settings
        /// and creation date.
        /// </summary>
        public AStandardProject(IAppDBSettings settings, string guid, DateTime m_datecreation)
            : base(guid, settings, m_datecreation)
        {

        }

        public override string GetAppImageFullDirectory()
        {
            return AppDBSettings.AppImageDirectory ;
        }
    }
}

namespace DraveLio.Model.Projects.BlueDevices
{
    using System;
    using System.Runtime.Serialization;
    using DraveLio.Interfaces.V1.Enums;
    using DraveLio.Interfaces.V1.Model;
    using DraveLio.Interfaces.V1.SerialPorts;

    /// <summary>
    /// Project of the BL E (folder BL-E).
    /// </summary>
    [DataContract(Name = "BrarerixBLEProject", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public class BrarerixBLEProject : ABlueSeriesDeviceProject
    {
        public BrarerixBLEProject(IBLESettings settings, string guid, DateTime creationDateTime)
            : base(settings, guid, creationDateTime)
        {
        }

        public override string DeviceShortName => "BL E";

        public override string ProjectColor => "SeaGreen";

        public override EProjectType ProjectType => EProjectType.BL_E;

        protected override string DeviceDirectory => "BL-E";

        protected override EBrarerixDeviceType DeviceType => EBrarerixDeviceType.BL_E;
    }
}

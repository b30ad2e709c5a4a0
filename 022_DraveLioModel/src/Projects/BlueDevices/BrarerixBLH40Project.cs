namespace DraveLio.Model.Projects.BlueDevices
{
    using System;
    using System.Runtime.Serialization;
    using DraveLio.Interfaces.V1.Enums;
    using DraveLio.Interfaces.V1.Model;
    using DraveLio.Interfaces.V1.SerialPorts;

    /// <summary>
    /// Project of the BL H 40 (folder BL-H-40).
    /// </summary>
    [DataContract(Name = "BrarerixBLH40Project", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public class BrarerixBLH40Project : ABlueSeriesDeviceProject
    {
        public BrarerixBLH40Project(IBLH40Settings settings, string guid, DateTime creationDateTime)
            : base(settings, guid, creationDateTime)
        {
        }

        public override string DeviceShortName => "BL H 40";

        public override string ProjectColor => "DarkCyan";

        public override EProjectType ProjectType => EProjectType.BL_H_40;

        protected override string DeviceDirectory => "BL-H-40";

        protected override EBrarerixDeviceType DeviceType => EBrarerixDeviceType.BL_H_40;
    }
}

namespace DraveLio.Model.Projects.BlueDevices
{
    using System;
    using System.Runtime.Serialization;
    using DraveLio.Interfaces.V1.Enums;
    using DraveLio.Interfaces.V1.Model;
    using DraveLio.Interfaces.V1.SerialPorts;

    /// <summary>
    /// Project of the BL Compact RH-T (folder BL-Compact-RH-T).
    /// </summary>
    [DataContract(Name = "BrarerixBLCompactRhtProject", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public class BrarerixBLCompactRhtProject : ABlueSeriesDeviceProject
    {
        public BrarerixBLCompactRhtProject(IBLCompactRHTSettings settings, string guid, DateTime creationDateTime)
            : base(settings, guid, creationDateTime)
        {
        }

        public override string DeviceShortName => "BL Compact RH-T";

        public override string ProjectColor => "SteelBlue";

        public override EProjectType ProjectType => EProjectType.BL_Compact_RHT;

        protected override string DeviceDirectory => "BL-Compact-RH-T";

        protected override EBrarerixDeviceType DeviceType => EBrarerixDeviceType.BL_Compact_RHT;
    }
}

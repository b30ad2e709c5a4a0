namespace DraveLio.Model.Projects.BlueDevices
{
    using System;
    using System.Runtime.Serialization;
    using DraveLio.Interfaces.V1.Enums;
    using DraveLio.Interfaces.V1.Model;
    using DraveLio.Interfaces.V1.SerialPorts;

    /// <summary>
    /// Project of the BL Compact TF 3 (folder BL-Compact-TF-3).
    /// </summary>
    [DataContract(Name = "BrarerixBLCompactTF3Project", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public class BrarerixBLCompactTF3Project : ABlueSeriesDeviceProject
    {
        public BrarerixBLCompactTF3Project(IBLCompactTF3Settings settings, string guid, DateTime creationDateTime)
            : base(settings, guid, creationDateTime)
        {
        }

        public override string DeviceShortName => "BL Compact TF 3";

        public override string ProjectColor => "DarkOrange";

        public override EProjectType ProjectType => EProjectType.BL_Compact_TF_3;

        protected override string DeviceDirectory => "BL-Compact-TF-3";

        protected override EBrarerixDeviceType DeviceType => EBrarerixDeviceType.BL_Compact_TF_3;
    }
}

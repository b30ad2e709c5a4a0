namespace DraveLio.Model.Projects.BlueDevices
{
    using System;
    using System.Runtime.Serialization;
    using DraveLio.Interfaces.V1.Enums;
    using DraveLio.Interfaces.V1.Model;
    using DraveLio.Interfaces.V1.SerialPorts;

    /// <summary>
    /// Project of the BL Compact TF-IR 2 (folder BL-Compact-TF-IR2).
    /// </summary>
    [DataContract(Name = "BrarerixBLCompactTFIR2Project", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public class BrarerixBLCompactTFIR2Project : ABlueSeriesDeviceProject
    {
        public BrarerixBLCompactTFIR2Project(IBLCompactTFIR2Settings settings, string guid, DateTime creationDateTime)
            : base(settings, guid, creationDateTime)
        {
        }

        public override string DeviceShortName => "BL Compact TF-IR 2";

        public override string ProjectColor => "Firebrick";

        public override EProjectType ProjectType => EProjectType.BL_Compact_TF_IR_2;

        protected override string DeviceDirectory => "BL-Compact-TF-IR2";

        protected override EBrarerixDeviceType DeviceType => EBrarerixDeviceType.BL_Compact_TF_IR_2;
    }
}

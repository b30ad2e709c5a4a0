namespace DraveLio.Model.Projects.BlueDevices
{
    using System;
    using System.Runtime.Serialization;
    using DraveLio.Interfaces.V1.Enums;
    using DraveLio.Interfaces.V1.Model;
    using DraveLio.Interfaces.V1.SerialPorts;

    /// <summary>
    /// Project of the BL LG 17 (folder BL-LG-17).
    /// </summary>
    [DataContract(Name = "BrarerixBLLG17Project", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public class BrarerixBLLG17Project : ABlueSeriesDeviceProject
    {
        public BrarerixBLLG17Project(IBLLG17DBSettings settings, string guid, DateTime creationDateTime)
            : base(settings, guid, creationDateTime)
        {
        }

        public override string DeviceShortName => "BL LG 17";

        public override string ProjectColor => "OliveDrab";

        public override EProjectType ProjectType => EProjectType.BL_LG_17;

        protected override string DeviceDirectory => "BL-LG-17";

        protected override EBrarerixDeviceType DeviceType => EBrarerixDeviceType.BL_LG_17;
    }
}

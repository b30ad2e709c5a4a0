namespace DraveLio.Model.Projects.BlueDevices
{
    using System;
    using System.Runtime.Serialization;
    using DraveLio.Interfaces.V1.Enums;
    using DraveLio.Interfaces.V1.Model;
    using DraveLio.Interfaces.V1.SerialPorts;

    /// <summary>
    /// Project of the BL HT 70 (folder BL-HT-70).
    /// </summary>
    [DataContract(Name = "BrarerixBLHT70Project", Namespace = "http://schemas.datacontract.org/2004/07/DraveLio.Model")]
    public class BrarerixBLHT70Project : ABlueSeriesDeviceProject
    {
        public BrarerixBLHT70Project(IBLHT70Settings settings, string guid, DateTime creationDateTime)
            : base(settings, guid, creationDateTime)
        {
        }

        public override string DeviceShortName => "BL HT 70";

        public override string ProjectColor => "Sienna";

        public override EProjectType ProjectType => EProjectType.BL_HT_70;

        protected override string DeviceDirectory => "BL-HT-70";

        protected override EBrarerixDeviceType DeviceType => EBrarerixDeviceType.BL_HT_70;
    }
}

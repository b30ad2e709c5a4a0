namespace DraveLio.Model.States
{
    using DraveLio.Interfaces.V1.Enums;
    using DraveLio.Interfaces.V1.States;
    using Model.Devices;

    public class CH17AppStates : AppStates
    {
        /// <summary>
        /// Gets or sets the ActualProjectViewModus.
        /// </summary>
        public EProjectViewModus ActualProjectViewModus { get; set; }

        /// <summary>
        /// Gets or sets the CurrentDeviceUsedForSolution.
        /// </summary>
        public BrarerixDevice CurrentDeviceUsedForSolution { get; set; }

        /// <summary>
        /// Gets or sets the NameSolution.
        /// </summary>
        public string NameSolution { get; set; }
    }
}

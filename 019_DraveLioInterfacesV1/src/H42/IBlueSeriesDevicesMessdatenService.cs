using DraveLio.Interfaces.V1.Model;
using System;

namespace DraveLio.Interfaces.V1.H42
{
    /// <summary>
    /// BlueSeries ChargeMessdaten Service.
    /// Logger and Converter Interface
    /// </summary>
    public interface IBlueSeriesDevicesMessdatenService
    {
        /// <summary>
        /// Settings come with each call, not through InitReceiveCommand, so each call names its own
        /// settings.
        /// </summary>
        void ResetBlueSeriesProjectDirectory(IAppDBSettings appSettings);

        /// <summary>
        /// start the Event and Queue mechanism
        /// </summary>
        void InitReceiveCommand();

        /// <summary>
        ///  Log Messages to LogBook
        /// </summary>
        void LogMessage(string message);

        void SaveBlueSeriesIncomingChargeMessdaten(IAppDBSettings appSettings, BlMessdaten h42Messdaten, String deviceSerialNumber);
    }
}

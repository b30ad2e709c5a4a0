/*
 * Contract for storing incoming H42 measurement data and resetting the project directory, both
 * using the given database settings.
 */
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.SerialPorts;
using DraveLio.Interfaces.V1.JSON;

namespace DraveLio.Interfaces.V1.H42
{
	public interface IH42MessdatenService
	{
    void SaveH42IncomingMeasurementData(IAppDBSettings appSettings,H42Messdaten h42Messdaten);
    void ResetH42ProjectDirectory(IAppDBSettings appSettings);

  }
}

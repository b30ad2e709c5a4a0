using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Enums;
using static DraveLio.Interfaces.V1.BrarerixLogger;
using DraveLio.Interfaces.V1.JSON;
using DraveLio.Interfaces.V1.Utilities;
using DraveLio.LibUsbCom.CommandHandlers;
using System.Collections.Generic;

namespace DraveLio.LibUsbCom
{
    /// <summary>
    /// SYSTEM
    /// </summary>
    public class CommandFactoryGroup1
    {
        /// <summary>
        /// Turn on exit mode in the Hydromette.
        /// This means the connection to the pc is closed.
        /// </summary>
        /// <returns>The command to turn off de configuration mode</returns>
        public static IRecordCmd GetCommandRebootCH17Device_1_1(int packetId)
        {
            // Both methods build the same 1/1 exit command. This one returns it alone, and the
            // next one wraps it in a list.
            var emptyCommand = new HydroCH17Command(packetId);
            return emptyCommand.GetExitCommand(1, 1, "", packetId);
        }

        /// <summary>
        /// Turn on exit mode in the Hydromette.
        /// This means the connection to the pc is closed.
        /// </summary>
        /// <returns>The command to turn off de configuration mode</returns>
        public static List<IRecordCmd> GetCommandRebootHydromette_1_1(int packetId = 0)
        {
            // packetId is used both for the helper instance and as the frame id of the returned
            // command.
            var emptyCommand = new HydroCH17Command(packetId);
            var item = emptyCommand.GetExitCommand(1, 1, "", packetId);
            return new List<IRecordCmd> { item };
        }
    }
}

/*
 * Command 217 response that adds no members to AUsbCommand.
 */
using DraveLio.Interfaces.V1.UsbCom;

namespace DraveLio.LibUsbCom.CommandHandlers
{
    public class ResponseCmd217 : AUsbCommand
    {
    }
}

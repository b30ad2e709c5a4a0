/*
 * Command 212 response adding a file name, its text content, a count of bytes read and a task
 * label to AUsbCommand.
 */
using DraveLio.Interfaces.V1.UsbCom;

namespace DraveLio.LibUsbCom.CommandHandlers
{
    public class ResponseCmd212 : AUsbCommand
    {
        public ulong BytesRead { get; set; }

        public string Content { get; set; }

        public string FileName { get; set; }
        public string Task { get; set; }
    }
}

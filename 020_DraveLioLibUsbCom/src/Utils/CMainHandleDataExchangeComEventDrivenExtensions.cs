/*
 * Turns a command's text into the bytes sent over USB. Outside Export, or when the connected
 * device reports boot-loader mode, the result is just the ASCII bytes. During Export with a device
 * not in boot-loader mode, the text is copied into the start of a zero-filled buffer whose size
 * DataTransfer gives for export. When no device or status is available, or the lookup throws, the
 * buffer is the text length plus one, which leaves a single trailing zero byte.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.ComUSB;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.ViewModels;
using System;
using System.Text;

namespace DraveLio.LibUsbCom.Utils
{
    public static class CMainHandleDataExchangeComEventDrivenExtensions
    {
        public static byte[] ConverterCommandToBytes(this IRecordCmd command)
        {
            if (AppDataContext.MainViewModel.CurrentUsbCommunicationAction != EUsbCommunicationAction.Export)
            {
                return Encoding.ASCII.GetBytes(command.TransmitCommandFromHost);
            }

            byte[] bytes = new byte[command.TransmitCommandFromHost.Length + 1];
            try
            {
                IBrarerixDevice connectedDevice =
                    DialogIoc.Instance.Resolve<IDraveLioProViewModel>()?.CurrentConnectedDevice;

                bool? isInBoolMode = connectedDevice?.IsDeviceStatusBootLoaderMode();
                if (isInBoolMode.HasValue && !isInBoolMode.Value)
                {
                    bytes = new byte[AppDataContext.DataTransfer.GetSizeBufferCh17UsbDeviceForExport()];
                }
                else if (isInBoolMode.HasValue && isInBoolMode.Value)
                {
                    return Encoding.ASCII.GetBytes(command.TransmitCommandFromHost);
                }
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("ConverterCommandToBytes-inter", ex);
            }

            // Characters outside ASCII are encoded as '?' by Encoding.ASCII.
            byte[] srcBytes = Encoding.ASCII.GetBytes(command.TransmitCommandFromHost);
            for (int i = 0; i < srcBytes.Length; i++)
            {
                bytes[i] = srcBytes[i];
            }

            return bytes;
        }
    }
}

/*
 * Carries a message, a caller-supplied time, and USB product and vendor ids as ints. All four are
 * set once by the constructor and have private setters.
 */
using System;

namespace DraveLio.Interfaces.V1.Events.Devices
{
    /// <summary>Brarerix usb device attached or removed eventargs</summary>
    public class BrarerixUsbEvenArgs : EventArgs
    {
        public BrarerixUsbEvenArgs(string message, DateTime dateTime, int productId, int vendorId)
        {
            Message = message;
            Datetime = dateTime;
            ProductId = productId;
            VendorId = vendorId;
        }

        public DateTime? Datetime { get; private set; }

        public string Message { get; private set; }

        public int ProductId { get; private set; }

        public int VendorId { get; private set; }
    }
}

namespace DraveLio.LibUsbCom
{
    /// <summary>
    /// The USB ids the transport opens the CH17 by.
    /// </summary>
    public class UsbProperties
    {
        public UsbProperties(int vendorId, int productId)
        {
            VendorId = vendorId;
            ProductId = productId;
        }

        public int VendorId { get; }

        public int ProductId { get; }
    }
}

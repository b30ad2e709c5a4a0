namespace DraveLio.Interfaces.V1.UsbCom
{
    public enum ClientType
    {
        
        Business,
        
        Consumer,

        OneDriveForBusiness = Business,

        ConsumerOneDrive = Consumer,
    }
}

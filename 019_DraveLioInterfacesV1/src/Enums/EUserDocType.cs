namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// DRAVELIO_USER_DOCU is 0 and the default value.
    /// </summary>
    public enum EUserDocType
    {
        DRAVELIO_USER_DOCU,
        PELNONO_DEVICE_USER_DOCU
    }
}

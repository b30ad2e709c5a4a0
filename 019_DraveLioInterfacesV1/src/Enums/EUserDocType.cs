/*
 * Two document kinds, 0 and 1; CHARGE and STANDARD_DIALOG map to 0, while PELNONO, PELNONO_DIALOG
 * and HYDROMETTE_CH17 map to 1.
 */
namespace DraveLio.Interfaces.V1.Enums
{
    /// <summary>
    /// DRAVELIO_USER_DOCU is 0 and the default value.
    /// </summary>
    public enum EUserDocType
    {
        DRAVELIO_USER_DOCU,
        PELNONO_DEVICE_USER_DOCU,
        DRAVELIO_DOCUMENT = DRAVELIO_USER_DOCU,
        STANDARD_DIALOG = DRAVELIO_USER_DOCU,
        CHARGE = DRAVELIO_USER_DOCU,
        PELNONO = PELNONO_DEVICE_USER_DOCU,
        PELNONO_DIALOG = PELNONO_DEVICE_USER_DOCU,
        HYDROMETTE_CH17 = PELNONO_DEVICE_USER_DOCU,
    }
}

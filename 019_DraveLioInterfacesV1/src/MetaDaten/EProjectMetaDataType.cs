/*
 * Kinds of project metadata; CLIENT_ADDRESS is 0 and so the default value.
 */
namespace DraveLio.Interfaces.V1.MetaDaten
{
    public enum EProjectMetaDataType
    {
        CLIENT_ADDRESS,
        BILLING_ADDRESS,
        MEASUREMENT_SITE,
        OTHER_METADATA
    }
}

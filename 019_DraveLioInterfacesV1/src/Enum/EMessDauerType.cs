/*
 * Time units from second to day, numbered implicitly from 0 to 3.
 */
namespace DraveLio.Interfaces.V1.Enum
{
    public enum EMessDauerType
    {
        Second,
        Minute,
        Hour,
        Day
    }
}

/*
 * Six values, DEBUG through CUSTOM, numbered 0 to 5 in declared order.
 */
namespace DraveLio.Model.LogBook
{
    public enum EImageType
    {
        DEBUG,
        ERROR,
        FATAL,
        INFO,
        WARN,
        CUSTOM
    }
}

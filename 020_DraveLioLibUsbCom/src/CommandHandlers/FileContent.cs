/*
 * Pairs a file's name with its content held as one string.
 */
namespace DraveLio.LibUsbCom.CommandHandlers
{
    public class FileContent
    {
        public string Content { get; set; }
        public string Name { get; set; }
    }
}

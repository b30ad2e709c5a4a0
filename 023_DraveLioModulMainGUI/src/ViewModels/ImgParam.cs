/*
 * Plain data holder that pairs a byte array with a file name; it contains no logic.
 */
namespace DraveLio.Modul.MainGUI.ViewModels
{
    public class ImgParam
    {
        public byte[] ByteArray { get; set; }
        public string FileName { get; set; }
    }
}

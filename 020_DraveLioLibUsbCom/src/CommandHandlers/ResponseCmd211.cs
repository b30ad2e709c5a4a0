using System.Collections.Generic;
using DraveLio.Interfaces.V1.UsbCom;

namespace DraveLio.LibUsbCom.CommandHandlers
{
    /// <summary>
    /// Reply to a file listing (2/11 one folder, 2/13 the images):
    /// {"Path":"APP\\IMAGES","Files":[{"Name":…,"Size":…}],"Errors":[…]}.
    /// </summary>
    public class ResponseCmd211 : AUsbCommand
    {
        public string Path { get; set; }

        public List<FileItemPelnono> Files { get; set; } = new List<FileItemPelnono>();
    }
}

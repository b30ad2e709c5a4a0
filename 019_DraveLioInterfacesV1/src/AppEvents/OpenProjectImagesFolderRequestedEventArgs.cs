using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised when the image folder of the project is to be opened.
    /// </summary>
    public class OpenProjectImagesFolderRequestedEventArgs : EventArgs
    {
    }
}

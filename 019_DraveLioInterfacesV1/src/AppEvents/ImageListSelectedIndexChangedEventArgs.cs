using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised when another image is selected in the image list.
    /// </summary>
    public class ImageListSelectedIndexChangedEventArgs : EventArgs
    {
        public ImageListSelectedIndexChangedEventArgs(int newValue)
        {
            NewValue = newValue;
        }

        /// <summary>
        /// Index of the selected image.
        /// </summary>
        public int NewValue { get; private set; }
    }
}

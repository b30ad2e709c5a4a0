using System;

namespace DraveLio.Interfaces.V1.AppEvents
{
    /// <summary>
    /// Raised when the image stretch setting changes; keeps the image controls synchronized.
    /// </summary>
    public class ImageStrechingSettingsChangedEventArgs : EventArgs
    {
        public ImageStrechingSettingsChangedEventArgs(int stretchValue)
        {
            StretchValue = stretchValue;
        }

        /// <summary>
        /// The new stretch value.
        /// </summary>
        public int StretchValue { get; private set; }
    }
}

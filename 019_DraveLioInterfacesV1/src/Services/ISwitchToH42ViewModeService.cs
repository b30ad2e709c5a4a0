using System;

namespace DraveLio.Interfaces.V1.Services
{
    /// <summary>
    /// Brings the content of a firmware (MOT) file into the H42 view.
    /// </summary>
    public interface ISwitchToH42ViewModeService
    {
        event EventHandler<MotFileContentLoadedEventArgs> MotFileContentLoaded;

        void PublishMotFileContentChanged(string content, string fileName = "");
    }
}

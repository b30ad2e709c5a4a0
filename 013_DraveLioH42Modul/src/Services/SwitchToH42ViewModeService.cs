/*
 * PublishMotFileContentChanged wraps the given content and file name in event args and raises
 * MotFileContentLoaded for every subscriber.
 */
using System;

using DraveLio.Interfaces.V1.Services;

namespace DraveLio.H42.Modul.Services;

/// <summary>
/// has "PublishMotFileContentChanged" to introduce MOT-File-Content into system  
/// </summary>
public class SwitchToH42ViewModeService : ISwitchToH42ViewModeService
{
    #region Public and private methods

    public event EventHandler<MotFileContentLoadedEventArgs> MotFileContentLoaded;

    /// <summary>
    /// If callers omit fileName, the args carry an empty string; with no subscribers the call does
    /// nothing.
    /// </summary>
    public void PublishMotFileContentChanged(string content, string fileName = "")
    {
        MotFileContentLoaded?.Invoke(this, new MotFileContentLoadedEventArgs(content, fileName));
    }

    #endregion Public and private methods
}

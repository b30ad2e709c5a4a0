/*
 * Carries a single flag, set by the constructor and read-only to handlers.
 */
using System;

namespace DraveLio.Interfaces.V1.Events
{
    public class TabPanelDisplayChangedEventArgs : EventArgs
    {
        public TabPanelDisplayChangedEventArgs(bool isTabpanelDisplayChanged)
        {
            IsTabPanelDisplayChanged = isTabpanelDisplayChanged;
        }

        public bool IsTabPanelDisplayChanged { get; private set; }
    }
}

/*
 * Holds the width and height passed in as get-only doubles; the constructor takes width first.
 */
using System;

namespace DraveLio.Interfaces.V1.Events
{
    public class WindowSizeChangedArgs : EventArgs
    {
        public WindowSizeChangedArgs(double actualWidth, double actualHeight)
        {
            ActualWidth = actualWidth;
            ActualHeight = actualHeight;
        }

        public double ActualHeight { get; }
        public double ActualWidth { get; }
    }
}

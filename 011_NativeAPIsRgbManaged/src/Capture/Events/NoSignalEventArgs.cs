using System;

namespace NativeAPIs.RgbManaged.Capture.Events
{
    /// <summary>
    /// Class to wrap the callback information for RGBSetNoSignalHandler/RGBSetNoSignalHandlerEx.
    /// </summary>
    public class NoSignalEventArgs : EventArgs
    {
    }
}

using System;

namespace NativeAPIs.RgbManaged.Capture.Events
{
    /// <summary>
    /// Class to wrap the callback information for RGBSetInvalidSignalHandler/RGBSetInvalidSignalHandlerEx.
    /// Information passed to the callback includes the horizontal and vertical clock.
    /// </summary>
    public class InvalidSignalEventArgs : EventArgs
    {
        /// <summary>
        /// A constructor that takes in the horizontal and vertical clock.
        /// </summary>
        /// <param name="horClock">The horizontal clock.</param>
        /// <param name="verClock">The vertical clock.</param>
        public InvalidSignalEventArgs(uint horClock, uint verClock)
        {
            HorizontalClock = horClock;
            VerticalClock = verClock;
        }

        /// <summary>
        /// The horizontal clock.
        /// </summary>
        public uint HorizontalClock { get; set; }

        /// <summary>
        /// The vertical clock.
        /// </summary>
        public uint VerticalClock { get; set; }
    }
}

using System;

namespace NativeAPIs.RgbManaged.Capture.Events
{
    /// <summary>
    /// Class to wrap the callback information for RGBSetNoDrawnInvalidHandler.
    /// Information passed to the callback includes the device context, the horizontal clock,
    /// and the vertical clock.
    /// </summary>
    public class NoDrawnInvalidEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor which takes in pointer to device context, horizontal
        /// clock and vertical clock.
        /// </summary>
        /// <param name="deviceContext">Pointer to device context.</param>
        /// <param name="horClock">Horizontal clock value.</param>
        /// <param name="verClock">Vertical clock value.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public NoDrawnInvalidEventArgs(IntPtr deviceContext, uint horClock, uint verClock)
        {
            if (deviceContext == IntPtr.Zero) throw new ArgumentNullException("deviceContext");

            DeviceContext = deviceContext;
            HorizontalClock = horClock;
            VerticalClock = verClock;
        }

        /// <summary>
        /// Pointer to device context.
        /// </summary>
        public IntPtr DeviceContext { get; set; }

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

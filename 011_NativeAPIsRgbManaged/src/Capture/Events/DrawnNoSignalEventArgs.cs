using System;

namespace NativeAPIs.RgbManaged.Capture.Events
{
    /// <summary>
    /// Class to wrap the callback information for RGBSetDrawNoSignalHandler.
    /// Information passed to the callback includes both the device context and the device context rectangle parameters.
    /// </summary>
    public class DrawnNoSignalEventArgs : EventArgs
    {
        /// <summary>
        /// A constructor that takes in pointer to DC the DC of the active window.
        /// </summary>
        /// <param name="deviceContext">Pointer to DC the DC of the active window.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public DrawnNoSignalEventArgs(IntPtr deviceContext)
        {
            if (deviceContext == IntPtr.Zero) throw new ArgumentNullException("deviceContext");

            DeviceContext = deviceContext;
        }
        /// <summary>
        /// Pointer to DC the DC of the active window.
        /// </summary>
        public IntPtr DeviceContext { get; set; }
    }
}

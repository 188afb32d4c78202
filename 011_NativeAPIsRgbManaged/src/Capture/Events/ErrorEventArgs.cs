using System;

namespace NativeAPIs.RgbManaged.Capture.Events
{
    /// <summary>
    /// Class to wrap the callback information for RGBSetErrorHandler/RGBSetErrorHandlerEx.
    /// Information passed to the callback includes the error code.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        /// <summary>
        /// A constructor that takes in the error code.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        public ErrorEventArgs(uint errorCode)
        {
            ErrorCode = errorCode;
        }

        /// <summary>
        /// The error code.
        /// </summary>
        public uint ErrorCode { get; set; }
    }
}
